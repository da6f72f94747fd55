using System.Net;
using System.Reflection;
using System.Windows.Forms;
using NORSALIO.Config;
using NORSALIO.WS;
using NORSALIO.WS.Login;
using NORSALIO.WS.SSL;
using Spring.Objects.Factory;
using Xunit;

namespace NORSALIO.Tests.Core
{
	/// <summary>
	/// The core's contexts (NORSALIO.WS.BaseContext.xml, NORSALIO.WS.WSContext.xml) as
	/// FTHWSContext loads them: each object gets the objects it depends on.
	/// </summary>
	public class ContextTests
	{
		private class Model : ConfigurationModel, IWritableConfigurationModel
		{
			public void ApplyChanges() { }
			public void DiscardChanges() { }
		}

		private static object Field(object owner, string name)
		{
			for (System.Type type = owner.GetType(); type != null; type = type.BaseType)
			{
				FieldInfo field = type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
				if (field != null)
					return field.GetValue(owner);
			}
			throw new System.MissingFieldException(owner.GetType().Name, name);
		}

		[Fact]
		public void FTHWSContextWiresEachObjectWithWhatTheProgramGaveIt()
		{
			Model config = new Model();
			using (Control sync = new Control())
			{
				FTHWSContext context = new FTHWSContext(sync, FTHWSConsts.TransferManagerAppId, config);
				IObjectFactory ws = (IObjectFactory)Field(context, "wsCtx");

				Assert.Same(config, Field(context.CPRegistry, "model"));
				Assert.IsType<WinRegistryCPStore>(Field(context.CPRegistry, "store"));
				Assert.Same(context.ThruServerUrlRegistry, Field(context.CPRegistry, "urlRegistry"));
				Assert.Same(context.CPRegistry, Field(context.SessionRegistry, "cpRegistry"));
				Assert.Same(sync, Field(context.LoginService, "invoker"));
				Assert.Same(ws.GetObject("AuthenticatorFactory"), Field(context.LoginService, "authenticatorFactory"));
				Assert.Equal(FTHWSConsts.TransferManagerAppId, Field(ws.GetObject("AuthenticatorFactory"), "clientAppId"));
				Assert.IsType<ErrorMessageFormatter>(context.ErrorMessageFormatter);
				object validator = ws.GetObject("CertificateValidator");
				Assert.IsType<NORSALIOCertificatePolicy>(ServicePointManager.CertificatePolicy);
				Assert.Same(ServicePointManager.CertificatePolicy, Field(validator, "sslCertRegistry"));
				Assert.Same(sync, Field(validator, "invoker"));

				// A session is made through the ServiceLocator, which finds the one ISession by type.
				ISession session = context.SessionRegistry.GetSession(ServerKeys.Default);
				Assert.IsType<Session>(session);
				Assert.Same(session, context.SessionRegistry.GetSession(ServerKeys.Default));

				// Disposing the contexts disposes the service registries, which stop listening to the model.
				context.Dispose();
				Assert.Null(Field(config, "ih"));
			}
		}

		[Fact]
		public void EachWebServiceHasItsOwnSessionPolicyAndOnlyTheSilentOneNeverShowsTheLoginDialog()
		{
			using (FTHWSContext context = new FTHWSContext(null, FTHWSConsts.TransferManagerAppId, new Model()))
			{
				IFTHWebService interactive = context.NORSALIOWebServiceFactory.CreateWebService(ServerKeys.Default);
				IFTHWebService other = context.NORSALIOWebServiceFactory.CreateWebService(ServerKeys.Default);
				IFTHWebService silent = context.NORSALIOWebServiceFactory.CreateSilentWebService(ServerKeys.Default);

				object policy = Field(Field(interactive, "invoker"), "policy");
				Assert.NotSame(policy, Field(Field(other, "invoker"), "policy"));
				Assert.False((bool)Field(policy, "silent"));
				Assert.True((bool)Field(Field(Field(silent, "invoker"), "policy"), "silent"));
				Assert.Same(context.SessionRegistry, Field(policy, "registry"));
				Assert.Same(context.LoginService, Field(policy, "utils"));
			}
		}
	}
}
