using System.Windows.Forms;
using NORSALIO.Tests.Server;
using NORSALIO.WS;
using NORSALIO.WS.Exceptions;
using NORSALIO.WS.Login;
using Xunit;

namespace NORSALIO.Tests.Core
{
	/// <summary>
	/// The core's contexts (NORSALIO.WS.BaseContext.xml, NORSALIO.WS.WSContext.xml) as
	/// FTHWSContext loads them: each web service has its own session policy.
	/// </summary>
	public class ContextTests
	{
		/// <summary>
		/// With a password the server refuses, the silent web service fails at once; the other one
		/// shows the login dialog on the context's GUI thread, and cancelling it fails the call.
		/// </summary>
		[Fact]
		public void OnlyTheInteractiveWebServiceShowsTheLoginDialog()
		{
			using (Control gui = new Control())
			using (SignedInService refused = new SignedInService("wrong", gui))
			using (Timer user = new Timer { Interval = 200 })
			{
				gui.CreateControl();
				int shown = 0;
				user.Tick += delegate
				{
					foreach (Form form in Application.OpenForms)
						if (form is LoginDialog && form.Visible)
						{
							shown++;
							form.DialogResult = DialogResult.Cancel;
						}
				};
				user.Start();

				Assert.Throws<UserNotLoggedInException>(() => refused.Service.GetRootFolder());
				Assert.Equal(0, shown);
				Assert.Throws<UserNotLoggedInException>(() => refused.Factory.CreateWebService(refused.Server).GetRootFolder());
				Assert.Equal(1, shown);
			}
		}
	}
}
