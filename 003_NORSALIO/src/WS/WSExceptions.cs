using System;
using System.Xml;
using System.Web.Services.Protocols;

namespace NORSALIO.WS 
{

 /// <summary>
 /// Error codes the server puts in the errorcode attribute of a SOAP fault's detail element.
 /// </summary>
 public class WSExceptions
  {
    /// <summary>
    /// Also returned by ExtractExceptionId when the fault carries no code.
    /// </summary>
    public const int UNKNOWN_ERROR = -1; // Unknown Error
    public const int ACCESS_DENIED = 1; // Access Denied
    public const int ACCESS_DENIED_USER_DISABLED = 4; // Access denied, this user account is disabled.
    public const int INVALID_CLIENT_IP = 6; // INVALID_CLIENT_IP
    public const int OPERATION_DENIED = 21; // Access denied, this user cannot perform this operation.
    public const int CANNOT_RENAME_FOLDER = 23; // Cannot rename folder.
    public const int INVALID_FILE_OR_FOLDER_NAME = 24; // Invalid name for file or folder.
    /// <summary>
    /// SESSION_DOES_NOT_EXIST and ACCESS_DENIED_USER_DISABLED are the codes
    /// IsSessionExpiredException treats as an expired session.
    /// </summary>
    public const int SESSION_DOES_NOT_EXIST = 101; // Session does not exists.
    public const int USER_DOES_NOT_EXISTS = 102; // User does not exists
    public const int FOLDER_DOES_NOT_EXISTS = 103; // Folder: {0} does not exist
    public const int FILE_DOES_NOT_EXISTS = 104; // File does not exists. 
    public const int DISTRIBUTION_NOT_EXISTS = 111; // Distribution does not exists.
    public const int FOLDER_ALREADY_EXISTS = 1001;//"Folder already exists."
    public const int FILE_ALREADY_EXISTS = 1051; // A file with that name already exists.
    public const int CANNOT_CREATE_FOLDER_WITH_SAME_NAME = 1054; // Cannot create folder with same name.
    
    /// <summary>
    /// Extracts the server exception ID from a SoapException.
    /// </summary>
    /// <param name="e">Exception thrown from a ws call.</param>
    /// <returns>The exception id. Returns -1 if the exception has no detail tag, or the errorcode attribute is not found in the detail.</returns>
    public static int ExtractExceptionId(System.Web.Services.Protocols.SoapException e)
    {
      XmlNode detail = e.Detail;
      
      if(detail == null) 
        return UNKNOWN_ERROR;
      
      XmlAttribute attrib = detail.Attributes["errorcode"];
      
      if(attrib == null) 
        return UNKNOWN_ERROR;
      
      // A non-numeric errorcode value makes int.Parse throw FormatException instead of returning
      // UNKNOWN_ERROR.
      return int.Parse(attrib.Value);
    }

    /// <summary>
    /// Builds a fault that ExtractExceptionId reads back: errorCode 101 gives a detail element with
    /// errorcode="101".
    /// </summary>
    public static SoapException CreateSOAPException(string message, int errorCode) {
    	XmlDocument doc = new XmlDocument();
		XmlNode detail = doc.CreateElement("detail");
		XmlAttribute attrib = doc.CreateAttribute("errorcode");
		attrib.Value = errorCode.ToString();
		detail.InnerText = "Session has expired";
		detail.Attributes.Append(attrib);

		return new SoapException(message, new System.Xml.XmlQualifiedName("name"), "actor", detail);
    }
  }

}
