/*
 * Lists certificate problems as integer codes: zero marks a valid certificate, and every other
 * member holds a distinct 32-bit code written in hexadecimal.
 */
namespace NORSALIO.WS.SSL {
    
    /// <summary>
    /// Problems with the certificate.
    /// </summary>
	public enum CertificateProblemId {
        CertVALID	= 0,
        /// <summary>
        /// The unchecked cast is needed because 0x800B0101 exceeds int.MaxValue; the bits are kept
        /// and the value turns negative, as for every other nonzero member.
        /// </summary>
        CertEXPIRED                     = unchecked((int)0x800B0101),
        CertUNTRUSTEDTESTROOT	        = unchecked((int)0x800B010D),
        CertUNTRUSTEDCA 	            = unchecked((int)0x800B0112),
        CertUNTRUSTEDROOT               = unchecked((int)0x800B0109),
        CertCN_NO_MATCH                 = unchecked((int)0x800B010F),
        CertVALIDITYPERIODNESTING       = unchecked((int)0x800B0102),
        CertROLE                        = unchecked((int)0x800B0103),
        CertPATHLENCONST                = unchecked((int)0x800B0104),
        CertCRITICAL                    = unchecked((int)0x800B0105),
        CertPURPOSE                     = unchecked((int)0x800B0106),
        CertISSUERCHAINING              = unchecked((int)0x800B0107),
        CertMALFORMED                   = unchecked((int)0x800B0108),
        CertCHAINING                    = unchecked((int)0x800B010A),
        CertREVOKED                     = unchecked((int)0x800B010C),
        CertREVOCATION_FAILURE          = unchecked((int)0x800B010E),
        CertWRONG_USAGE                 = unchecked((int)0x800B0110)
	}
}
