/*
 * Groups an NFC antenna test's two text fields with two integer codes.
 */
using System;
using Nokia.Marvin.Utilities;


namespace Nokia.Braretix.Product.Sim
{ 
    public struct NfcAntennaTestData 
    {
        public String DataDetails;
        public String DataValues;
        public int DrvErrorCode;
        public int TestStatus;
      };
}
