// Stand-in for the Lotus Notes mail add-in: the commands it runs against the COM facade (see
// Program.cs). One command a line; words are split on blanks, lists on ';', "_" is an empty word.
using System;
using System.Collections.Generic;
using System.IO;

using NORSALIO.ComFacade;
using NORSALIO.ComFacade.Config;
using NORSALIO.Config.GUI;

namespace Lotus.FacadeClient {
	public class Client {
		public const string HELP =
@"attach                       new attachments processor, shows the attach dialog
list <proc>                  attachments, server key and session info of a processor
remove <proc> <index>        removes one attachment
restore <proc>               restores the state from before the last dialog
drop <proc>                  forgets the processor id
email <address>              validates an e-mail address
validate <proc> <to;..> <expiration> <subject...>
send <dist> <proc> <to;..> <expiration> <subject...>   body and private message are asked next
subscribe / unsubscribe      distribution events are printed as they arrive
test <complete|failed|deleted|create> <id>
posted <dist> / removeposted <dist>
config                       default expiration interval and product version
updateconfig                 reloads the settings from THRU.config (read by the next facade started)
feature <proc> <code> <default>
options                      shows the options dialog
quit";

		private readonly IComFacadeFactory factory;
		private readonly TextReader input;
		private readonly TextWriter output;
		private readonly Listener listener;

		public Client(IComFacadeFactory factory, TextReader input, TextWriter output) {
			this.factory = factory;
			this.input = input;
			this.output = output;
			listener = new Listener(output);
		}

		/// <summary>
		/// Reads the commands; each one runs through onGuiThread, on the thread that created the
		/// factory, as Notes calls the add-in from its own message loop.
		/// </summary>
		public void Run(Action<Action> onGuiThread) {
			output.WriteLine(HELP);
			string line;
			while ((line = input.ReadLine()) != null) {
				string[] w = line.Trim().Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (w.Length == 0) continue;
				if (w[0] == "quit") return;
				onGuiThread(delegate {
					try {
						Execute(w);
					} catch (Exception e) {
						output.WriteLine("error: " + e.Message);
					}
				});
			}
		}

		public void Execute(string[] w) {
			switch (w[0]) {
				case "attach": {
					IAttachmentsProcessor p = factory.GetAttachmentsProcessor();
					p.ShowAttachDialog();
					output.WriteLine("processor " + p.GetId());
					List(p);
					break;
				}
				case "list": List(Processor(w[1])); break;
				case "remove": Attachments(Processor(w[1]))[int.Parse(w[2])].Remove(); List(Processor(w[1])); break;
				case "restore": Processor(w[1]).RestoreState(); List(Processor(w[1])); break;
				case "drop": factory.RemoveAttachmentsProcessorWithId(w[1]); break;
				case "email": output.WriteLine(factory.GetDistributionSender().ValidateEmail(w[1])); break;
				case "validate": {
					IAttachmentsProcessor p = Processor(w[1]);
					output.WriteLine(factory.GetDistributionSender().ValidateDistribution(List(w[2]), new string[0],
						new string[0], Rest(w, 4), "", false, "", w[3], p.GetSerializedServerKey(), "",
						p.GetAttachments()));
					break;
				}
				case "send": {
					IAttachmentsProcessor p = Processor(w[2]);
					output.WriteLine("body:");
					string body = input.ReadLine();
					output.WriteLine("private message:");
					string privateMessage = input.ReadLine();
					output.WriteLine(factory.GetDistributionSender().SendDistribution(w[1], List(w[3]), new string[0],
						new string[0], Rest(w, 5), body, false, privateMessage, true, "", w[4],
						p.GetSerializedServerKey(), "", p.GetAttachments()));
					break;
				}
				case "subscribe": factory.GetDistributionNotifier().Subscribe(listener); break;
				case "unsubscribe": factory.GetDistributionNotifier().Unsubscribe(listener); break;
				case "test": Test(factory.GetDistributionNotifier(), w[1], w[2]); break;
				case "posted": output.WriteLine(factory.GetDistributionQueueSync().IsDistributionPosted(w[1])); break;
				case "removeposted": factory.GetDistributionQueueSync().RemovePostedDistribution(w[1]); break;
				case "config": {
					IConfigurationRepository config = factory.GetConfigurationRepository();
					output.WriteLine("DefaultExpirationInterval " + config.DefaultExpirationInterval);
					output.WriteLine("ProductVersion " + config.ProductVersion);
					break;
				}
				case "updateconfig": Program.Create<IConfigFileUpdater>(Program.CONFIG_UPDATER_PROGID).UpdateConfigFromFile(); break;
				case "feature":
					output.WriteLine(factory.GetComServerFeatures().GetFeature(
						Processor(w[1]).GetSerializedServerKey(), int.Parse(w[2]), bool.Parse(w[3])));
					break;
				case "options": factory.GetOptionsDialogController().Show(OptionsPageKind.PROXY, true); break;
				default: output.WriteLine(HELP); break;
			}
		}

		private IAttachmentsProcessor Processor(string id) {
			return factory.GetAttachmentsProcessorById(id);
		}

		private static IAttachment[] Attachments(IAttachmentsProcessor p) {
			return (IAttachment[])p.GetAttachments();
		}

		private void List(IAttachmentsProcessor p) {
			IAttachment[] attachments = Attachments(p);
			for (int i = 0; i < attachments.Length; i++) {
				output.WriteLine(i + " " + attachments[i].GetDisplayName());
			}
			output.WriteLine("server key " + p.GetSerializedServerKey());
			output.WriteLine("session " + p.GetSessionInfoRetriever().GetUserNameAndServerURL(""));
		}

		private static string[] List(string word) {
			return word == "_" ? new string[0] : word.Split(';');
		}

		private static string Rest(string[] w, int from) {
			return string.Join(" ", w, from, w.Length - from);
		}

		private static void Test(IDistributionNotifier notifier, string kind, string id) {
			switch (kind) {
				case "complete": notifier.TestComplete(id); break;
				case "failed": notifier.TestFailed(id, "", ""); break;
				case "deleted": notifier.TestDeleted(id); break;
				case "create": notifier.TestCreateDistribution(id); break;
			}
		}
	}

	/// <summary>
	/// The Notes add-in's listener: prints each distribution event.
	/// </summary>
	public class Listener : IDistributionEventsListener {
		private readonly TextWriter output;

		public Listener(TextWriter output) {
			this.output = output;
		}

		public void Complete(string distributionID) {
			output.WriteLine("event complete " + distributionID);
		}

		public void Failed(string distributionID, string attachmentsProcessorId, string associatedFolderId) {
			output.WriteLine("event failed " + distributionID + " processor " + attachmentsProcessorId + " folder " + associatedFolderId);
		}

		public void Deleted(string distributionID) {
			output.WriteLine("event deleted " + distributionID);
		}

		public void CreateDistribution(string attachmentsProcessorId) {
			output.WriteLine("event create processor " + attachmentsProcessorId);
		}
	}
}
