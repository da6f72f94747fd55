/*
 * Saves Uri settings as text through the shared simple-type storer and rebuilds a Uri from the
 * stored text on load.
 */
using System;
using System.Windows.Forms;
using NORSALIO.Common;
using System.Diagnostics;

namespace NORSALIO.Config
{
    public class UriPropertyStorer : SimpleTypeStorerBase
    {
        public UriPropertyStorer(IAppConfigStorage storage)
            : base(storage)
        { }

        protected override void AssertParamerType(object value)
        {
            Debug.Assert(value is Uri);
        }

        protected override object ConvertToTargetType(string value)
        {
            // new Uri throws UriFormatException on malformed or relative text; the base Load logs
            // it and returns null.
            return new Uri(value);
        }
    }
}
