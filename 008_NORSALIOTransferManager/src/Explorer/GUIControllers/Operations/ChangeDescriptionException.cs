/*
 * Exception that carries why a description change failed, together with the requested description
 * and the model entry it targeted. One constructor takes an explicit reason with its own message.
 * The other wraps an existing exception, keeping its message as this message and the exception
 * itself as the inner exception, and sets the reason to UNKNOWN_ERROR.
 */
namespace NORSALIO.TransferManager.Explorer.GUIControllers.Operations
{
    using browser = NORSALIO.Browser;
    using NORSALIO.Browser.Model;
					using System;

					public class ChangeDescriptionException : Exception
					{
								private ChangeDescriptionFailReason reason;
								private IModelEntry itemToChange;
								private string newDescription = "";

                public ChangeDescriptionException(
									  string message
									, ChangeDescriptionFailReason reason
									, string newDescription
									, IModelEntry itemToChange)
									:base(message)
								{
											this.reason = reason;
											this.newDescription = newDescription;
											this.itemToChange = itemToChange;
											
								}

								/// <summary>
								/// e must not be null, because its Message is read in the base
								/// constructor call.
								/// </summary>
								public ChangeDescriptionException(Exception e, 
									string newDescription,
									IModelEntry itemToChange)
									:base(e.Message, e)
								{
                                    reason = ChangeDescriptionFailReason.UNKNOWN_ERROR;
                                    this.newDescription = newDescription;
                                    this.itemToChange = itemToChange;
                                }

                public ChangeDescriptionFailReason FailReason
                {
                    get { return reason; }
                }

                public String NewDescription
                {
                    get { return newDescription; }
                }

                public IModelEntry ItemToChange
                {
                    get
                    {
                        return itemToChange;
                    }

                }
   }
}
