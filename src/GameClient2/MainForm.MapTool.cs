using System;
using System.Collections.Specialized;
using System.IO;
using System.Windows.Forms;
using App.Config;
using App.Web;
using Diagnostics2;

namespace GameClient2
{
	public partial class MainForm
	{
		#region UploadScript
		/// <summary>
		/// Posts the loaded layout file (LoadedFilePath) with the account to the game server,
		/// which keeps it and answers how much it kept. The answer goes to the account's log.
		/// Without a loaded file nothing is sent.
		/// </summary>
		private void UploadScript(object sender, EventArgs e)
		{
			if(LoadedFilePath==null)
			{
				MessageBox.Show("请先导入关卡文件");
				return;
			}
			try
			{
				FileInfo file=new FileInfo(LoadedFilePath);
				StreamReader sr=file.OpenText();
				String content=sr.ReadToEnd();
				sr.Close();

				NameValueCollection form=new NameValueCollection();
				form.Add("qq",CurrentAccount);
				form.Add("name",file.Name);
				form.Add("content",content);
				HTTPResult rs=HttpHelper.PostForm(AppConfig.ServerUrl+"upload",null,form);
				Logger.WriteLog(CurrentAccount,rs.result);
			}
			catch
			{
				// A missing file or a failed post ends here with one message.
				MessageBox.Show("上传失败");
			}
		}
		#endregion
	}
}
