/*
 * Marks a configuration property with the value the loader uses when storage holds nothing for it;
 * the URL variant stores its string parsed as a Uri.
 */
using System;

namespace NORSALIO.Config {
	public class DefaultConfigValueAttribute : Attribute {
        protected object val;

		public DefaultConfigValueAttribute(object val) {
            this.val = val;
		}

        public object Value {
            get { return val; }
        }
	}

    public class DefaultConfigURLAttribute : DefaultConfigValueAttribute {
        public DefaultConfigURLAttribute(string url)
            : base(new Uri(url)) {
        }
    }
}
