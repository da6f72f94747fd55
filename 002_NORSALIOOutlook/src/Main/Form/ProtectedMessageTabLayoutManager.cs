using System;
using log4net;

namespace NORSALIO.Outlook.Main.Form
{
	public partial class ProtectedMessageTabLayoutManager: IDisposable
	{
		private static ILog log= LogManager.GetLogger(typeof (ProtectedMessageTabLayoutManager));
		
		private MSForms.UserForm protectedMsgTab;
		private MSForms.IControl tbxProtectedMessage;
		private MSForms.IControl lblWarning;
		private MSForms.IControl lblAsterisk;
		private float tbxLabelsOffset= 6;
		
		/// <summary>
		/// The text box fills the tab below its top minus the warning label, the 8-point gap and a
		/// 6-point margin; if that height is negative, the box is hidden and not resized.
		/// </summary>
		public void DoLayout()
		{
			try
			{
				float height= protectedMsgTab.InsideHeight - tbxProtectedMessage.Top
					- lblWarning.Height - 8 - tbxLabelsOffset;
				bool tbxVisible= height >= 0;
				if(tbxVisible)
				{
					// Keeps the width gap between box and label: for a box 200 wide and label 180,
					// a 510-wide tab gives a 500 box and a 480 label.
					float widthDiff= tbxProtectedMessage.Width - lblWarning.Width;
					tbxProtectedMessage.Width= protectedMsgTab.InsideWidth - 10;
					lblWarning.Width= tbxProtectedMessage.Width - widthDiff;
					tbxProtectedMessage.Height= height;
					// The warning label sits 8 points under the box, with the asterisk on the same
					// row.
					lblWarning.Top=	tbxProtectedMessage.Top 
						+ tbxProtectedMessage.Height + 8;
					lblAsterisk.Top= lblWarning.Top;
				}				
				tbxProtectedMessage.Visible= tbxVisible;
			}
			catch(Exception e)
			{
				log.Error(e);
			}
		}
	}
}
