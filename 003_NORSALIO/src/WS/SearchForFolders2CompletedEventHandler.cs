namespace NORSALIO.WS
{
    using System.Web.Services;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Web.Services", "2.0.50727.42")]
    public delegate void SearchForFolders2CompletedEventHandler(object sender, SearchForFolders2CompletedEventArgs e);
}
