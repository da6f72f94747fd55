// Stand-in for the Outlook host (Microsoft.Office.Interop.Word, the Word editor of a mail
// inspector): the document's spell check, with only the members the add-in calls.
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Word
{
	public interface ProofreadingErrors
	{
		int Count { get; }
	}

	public interface Document
	{
		ProofreadingErrors SpellingErrors { get; }
		void CheckSpelling(ref object CustomDictionary, ref object IgnoreUppercase, ref object AlwaysSuggest,
			ref object CustomDictionary2, ref object CustomDictionary3, ref object CustomDictionary4,
			ref object CustomDictionary5, ref object CustomDictionary6, ref object CustomDictionary7,
			ref object CustomDictionary8, ref object CustomDictionary9, ref object CustomDictionary10);
	}

	/// <summary>
	/// The Word editor of a message: its text, and the words the user left misspelt. A word counts
	/// as misspelt when it is in Misspelt; CheckSpelling asks the user (Correct decides: true
	/// corrects every error, false stops the check with the errors left).
	/// </summary>
	public class DocumentClass : Document
	{
		/// <summary>The text of the message the editor holds.</summary>
		public System.Func<string> Text = () => "";
		public readonly HashSet<string> Misspelt = new HashSet<string>(System.StringComparer.OrdinalIgnoreCase);
		public System.Func<string, bool> Correct = word => true;

		public ProofreadingErrors SpellingErrors { get { return new Errors(Find()); } }

		public void CheckSpelling(ref object CustomDictionary, ref object IgnoreUppercase, ref object AlwaysSuggest,
			ref object CustomDictionary2, ref object CustomDictionary3, ref object CustomDictionary4,
			ref object CustomDictionary5, ref object CustomDictionary6, ref object CustomDictionary7,
			ref object CustomDictionary8, ref object CustomDictionary9, ref object CustomDictionary10)
		{
			foreach (string word in Find())
			{
				if (!Correct(word))
					return;
				Misspelt.Remove(word);
			}
		}

		private List<string> Find()
		{
			var found = new List<string>();
			foreach (string word in System.Text.RegularExpressions.Regex.Split(Text() ?? "", @"\W+"))
				if (word.Length > 0 && Misspelt.Contains(word) && !found.Contains(word))
					found.Add(word);
			return found;
		}

		private class Errors : ProofreadingErrors
		{
			private readonly int count;
			public Errors(List<string> words) { count = words.Count; }
			public int Count { get { return count; } }
		}
	}
}
