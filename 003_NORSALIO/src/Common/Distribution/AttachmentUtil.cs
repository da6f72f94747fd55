/*
 * Turns attachment lists into a string and back. The current form is the configured serializer's
 * output in Base64. Strings that aren't Base64 are read in the older text form, where entries are
 * separated by '|' and each holds a type word, a numeric ID and a name.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using NORSALIO.Browser.Model.FS;
using NORSALIO.Common.CollectionUtils;
using NORSALIO.Common.Serialization;

namespace NORSALIO.Common.Distribution
{
	public class AttachmentUtil
	{
        public static string AttachToString(IList<IAttachment> attachments)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                SerializationConfig.Serializer.Serialize(stream, attachments);
                return Convert.ToBase64String(stream.GetBuffer());
            }
        }

        public static IList<IAttachment> AttachFromString(string str)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream(Convert.FromBase64String(str)))
                {
                    return (IList<IAttachment>) SerializationConfig.Serializer.Deserialize(stream); 
                }
            }
            catch (FormatException)
            {
                // A SerializationException raised by the old-format parser reaches the caller,
                // since sibling catch clauses don't cover it.
                return OldAttachmentsFromString(str);
            }
            catch (SerializationException)
            {
                // Base64 that the serializer can't read yields an empty list.
                return New.List(new IAttachment[0]);
            }
        }

	    public static List<IAttachment> OldAttachmentsFromString(String str)
		{
			List<IAttachment> attachments = new List<IAttachment>();
			
			string[] attachmentStrings = str.Split( new char[]{'|'} );
			foreach( string str1 in attachmentStrings )
			{
				if ( str1 == "" ) continue;
				try
				{					
					int idx;
					// Example: "File 12 report.txt" gives type File (idx 4), ID 12 (idx 7), and a
					// name that is everything after that space, spaces included.
					string type = GetWord( str1, 0, out idx);
					FileFolderType fileType = (FileFolderType) Enum.Parse(typeof(FileFolderType), type, true);
					int fileId = GetID( str1, idx, out idx );
					attachments.Add( new RemoteAttachment( fileType, str1.Substring( idx + 1 ), fileId ) );
				}
                catch (SerializationException)
                {
                    throw;
                }
				catch (Exception ex)
				{
				    // Any other failure, such as a missing space that makes Substring throw, is
				    // wrapped so callers see only SerializationException.
				    throw new SerializationException("Serialization error", ex);
				}
			}
			return attachments;
		}

		private static int GetID( string att, int startIdx, out int index )
		{
			try
			{
				string word = GetWord( att, startIdx, out index ).Trim();			
				return int.Parse( word );				
            }
            catch( FormatException e )
			{
				throw new SerializationException( "Cannot parse attachment ID", e );
			}
			catch( Exception e1 )
			{
				throw new SerializationException( "Cannot parse attachment ID, wrong format", e1 ); 
			}
		}

		private static string GetWord( string att, int startIdx, out int index )
		{			
			index = att.IndexOf(" ", startIdx );
			// When the search starts on a space, the word runs to the following space, giving "
			// 12" for the ID, which GetID then trims.
			if ( (index == startIdx) && (startIdx+1 < att.Length) && (att.IndexOf(" ", startIdx+1) != -1) )
				index = att.IndexOf(" ", startIdx+1);
			return att.Substring( startIdx, index - startIdx );
		}
	}
}
