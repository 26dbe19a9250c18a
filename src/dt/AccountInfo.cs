/*
 * Plain mutable holder of an integer Level and two strings, DisplayName and Email.
 */
using net.zaltaro.game.logic.msg;

namespace dt
{
internal class AccountInfo
{
	public int Level;
	public string DisplayName;
	public string Email;
}
}
