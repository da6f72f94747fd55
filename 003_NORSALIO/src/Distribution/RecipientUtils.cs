/*
 * Maps recipient types to the names To, Cc and Bcc through a dictionary filled once in the static
 * constructor, and converts between lists of e-mail strings and NORSALIORecipientData objects.
 */
using System.Collections.Generic;
using NORSALIO.WS;

namespace NORSALIO.Distribution {
    public static class RecipientUtils {
        public enum RecipientType { TO, CC, BCC }
        private static readonly IDictionary<RecipientType, string> recipientsNameMap;
        static RecipientUtils() {
            recipientsNameMap = new Dictionary<RecipientType, string>();
            recipientsNameMap.Add(RecipientType.TO, "To");
            recipientsNameMap.Add(RecipientType.CC, "Cc");
            recipientsNameMap.Add(RecipientType.BCC, "Bcc");
        }
        public static string NameByType(RecipientType type) {
            return recipientsNameMap[type];
        }

		public static List<string> ToStringList(List<NORSALIORecipientData> list) {
			return list.ConvertAll<string>(delegate(NORSALIORecipientData data) { return data.Email; });
		}

		public static List<NORSALIORecipientData> ToRecipientDataList(List<string> list) {
			// Each string becomes new data with only Email set; order and count are kept.
			return list.ConvertAll<NORSALIORecipientData>(delegate(string email) { return new NORSALIORecipientData() { Email = email }; });
		}
    }
}
