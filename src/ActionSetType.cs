/*
 * Named integer codes 0 through 8 for kinds of action. They are mutable static fields rather than
 * constants, so they cannot be used as switch case labels.
 */
namespace net.zaltaro.game.logic.msg
{
    /**
   * 动作类型
   */ 
    internal class ActionSetType{
        public static int ACTION_TYPE_STAY = 0;
        public static int ACTION_TYPE_BUY = 1;
        public static int ACTION_TYPE_DONATE = 2;
        public static int ACTION_TYPE_SELL = 3;
        public static int ACTION_TYPE_MOOD = 4;
        public static int ACTION_TYPE_IN = 5;
        public static int ACTION_TYPE_OUT = 6;
        public static int ACTION_TYPE_PASS = 7;
        public static int ACTION_TYPE_BEHOLD = 8;
	}
}
