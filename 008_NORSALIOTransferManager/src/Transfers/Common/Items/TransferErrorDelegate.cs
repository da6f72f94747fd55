/*
 * Signature for an error callback taking a message string and an exception.
 */
using System;

namespace NORSALIO.TransferManager.Transfers.Common.Items {
	public delegate void TransferErrorDelegate(string error, Exception ex);
}
