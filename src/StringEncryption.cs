/*
 * Turns ASCII text into an uppercase hex string of DES-encrypted bytes and back. EnCodeString
 * encodes to bytes, encrypts with EncodeBytes and hexes with ToHexString; DeCodeString runs the
 * reverse chain through FromHexString, DecodeBytes and TrimArray. Both crypto helpers load the
 * same fixed key and IV into one shared static provider before creating their transform, so they
 * must stay identical for a round trip to work. TestString runs the full round trip and shows each
 * stage.
 */
using System;
using System.Text;
using System.Security.Cryptography;
using System.Windows.Forms;
namespace Tribes
{
	internal class StringEncryption
    {
        /// <summary>
        /// Shows a message box after each stage, so a caller sees the plain, encrypted, hex,
        /// dehexed and decrypted forms, and returns the decrypted text, which should equal the
        /// input.
        /// </summary>
        public string TestString(string EString)
        {
            string rslt = string.Empty;
            //turn the input into a byte array
            
            byte[] clear = ASCIIEncoding.ASCII.GetBytes(EString);
            MessageBox.Show("** Phrase to be encoded: " + EString);
            //encode the input
            byte[] enc = EncodeBytes(clear);
            MessageBox.Show("** Phrase after encoding: " + ASCIIEncoding.ASCII.GetString(enc));
            //convert the encoded bytes to a hex string
            rslt = ToHexString(enc);
            MessageBox.Show("** Phrase after hexing: " + rslt);
            //convert the hex string to bytes (should be the same as "enc" above
            byte[] hex = FromHexString(rslt);
            MessageBox.Show("** Phrase after dehexing: " + ASCIIEncoding.ASCII.GetString(hex));
            //now decode those bytes (should be the same as "clear" above)
            byte[] dec = DecodeBytes(hex);
            string c = ASCIIEncoding.ASCII.GetString(dec);
            MessageBox.Show("** Phrase after decoding: " + c);
            return c;
        }
       public string EnCodeString(string EString)
        {
            string rslt = string.Empty;
            //turn the input into a byte array
            byte[] clear = ASCIIEncoding.ASCII.GetBytes(EString);
            //encode the input
            byte[] enc = EncodeBytes(clear);
            //convert the encoded bytes to a hex string
            rslt = ToHexString(enc);
            return rslt;
        }
        /// <summary>
        /// Expects the output of EnCodeString; the text ends at the first zero byte because of
        /// TrimArray.
        /// </summary>
        public string DeCodeString(string DString)
        {
            string rslt = string.Empty;
         
            //convert the hex string to bytes
            byte[] hex = FromHexString(DString);
       
            //now decode those bytes
            byte[] dec = DecodeBytes(hex);
            rslt = ASCIIEncoding.ASCII.GetString(dec);
      
            return rslt;
        }
     
        /// <summary>
        /// Encrypts in 8-byte DES blocks with padding on the final block, so 10 input bytes give
        /// one full block plus a padded 2-byte block, 16 bytes in all.
        /// </summary>
        private static byte[] EncodeBytes(byte[] sourceBytes)
        {
            int ctr = 0;
            int outLen = 0;
            byte[] retArray = new byte[1024];
            //length of source array
            int maxCtr = sourceBytes.Length;

            //setup a DES key
          
            byte[] Key = new Byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };
            byte[] IV = new Byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };
            // Key and IV go onto the shared provider before CreateEncryptor, because the transform
            // takes them at creation.
            des.Key = Key;
            des.IV = IV;

            //get the cspTransform
            ICryptoTransform trm = des.CreateEncryptor();
            int nInBlockSize = trm.InputBlockSize;
           
            try
            {
                // If the transform cannot take multiple blocks, or any call throws, outLen stays 0
                // and the result is an empty array.
                if (trm.CanTransformMultipleBlocks == true)
                {
                    int cnt = 0;
                    while (maxCtr - ctr >= nInBlockSize)
                    {
                        // Encryption writes as many bytes as it reads per block, so the output
                        // offset can reuse the input position ctr.
                        cnt = trm.TransformBlock(sourceBytes, ctr, nInBlockSize, retArray, ctr);
                        ctr += cnt;
                    }
                    //Now, finish off.
                    Byte[] retval = trm.TransformFinalBlock(sourceBytes, ctr, maxCtr - ctr);
                    retval.CopyTo(retArray, ctr);
                    outLen = ctr + retval.Length;
                }
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Caught unexpected exception:" + e.ToString());
            }
            //clean up
            if (trm.CanReuseTransform == false)
                trm.Dispose();

            // Only the filled part of the 1024-byte work buffer is returned.
            Byte[] result = new Byte[outLen];
            Array.Copy(retArray, result, outLen);
            return result;
        }
        /// <summary>
        /// Decrypts into a zero-filled 1024-byte buffer and trims it at the first zero byte; on an
        /// exception the bytes written so far are kept.
        /// </summary>
        private static byte[] DecodeBytes(byte[] sourceBytes)
        {
            byte[] sourceBytesU = new byte[1024];
            //Use a pointer to keep track of the position in the input data.
            int nInPos = 0;
            //... and the return data.
            int nOutPos = 0;

            //INIT
            byte[] Key = new Byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };
            byte[] IV = new Byte[] { 0x11, 0x22, 0x33, 0x44, 0x55, 0x66, 0x77, 0x88 };
            des.Key = Key;
            des.IV = IV;
            //get the cspTransform
            ICryptoTransform trm = des.CreateDecryptor();
            int nInBlockSize = trm.InputBlockSize;
            int nMaxPos = sourceBytes.Length;
            try
            {
                int nCount = 0;
                // A decrypting transform can return fewer bytes than it reads for a block, so
                // input and output positions are tracked separately.
                while (nMaxPos - nInPos >= nInBlockSize)
                {
                    nCount = trm.TransformBlock(sourceBytes, nInPos, nInBlockSize, sourceBytesU, nOutPos);
                    nInPos += nInBlockSize;
                    nOutPos += nCount;
                }

                //Now, finish off.
                Byte[] retval = trm.TransformFinalBlock(sourceBytes, nInPos, nMaxPos - nInPos);
                retval.CopyTo(sourceBytesU, nOutPos);
            }
            catch (Exception e)
            {
                System.Console.WriteLine("Caught unexpected exception:" + e.ToString());
            }
            return TrimArray(sourceBytesU);
        }
        /// <summary>
        /// Writes two uppercase hex digits per byte: 60 gives 60/16 = 3 and 60 - 48 = 12, so "3C".
        /// </summary>
        public string ToHexString(byte[] sourceBytes)
        {
            string r = string.Empty;
            int nc = sourceBytes.Length;
            for (int x = 0; x < nc; x++)
            {
                r += myhex[sourceBytes[x] / 16];
                r += myhex[sourceBytes[x] - (sourceBytes[x] / 16) * 16];
            }
            return r;
        }
        public byte[] FromHexString(string HexString)
        {
            // Reads two characters per byte; an odd-length string makes the last Substring throw,
            // and a non-hex pair makes byte.Parse throw.
            Byte[] retBytes = new Byte[HexString.Length / 2];
            for (int x = 0; x < HexString.Length; x += 2)
            {
                string t = HexString.Substring(x, 2);
                retBytes[x / 2] = byte.Parse(t, System.Globalization.NumberStyles.HexNumber);
            }

            return retBytes;
        }
        /// <summary>
        /// Counts bytes up to the first whose value is zero and copies only those, so a zero inside
        /// the data also ends the result.
        /// </summary>
        private static byte[] TrimArray(byte[] targetArray)
        {
            System.Collections.IEnumerator myCAEnumerator = targetArray.GetEnumerator();
            int x = 0;
            while (myCAEnumerator.MoveNext())
                if (myCAEnumerator.Current.ToString().Equals("0"))
                {
                    break;
                }
                else
                {
                    x++;
                }
            Byte[] retBytes = new Byte[x];
            for (int i = 0; i < x; i++)
            {
                retBytes[i] = targetArray[i];
            }
            return retBytes;
        }
        private char[] myhex = new char[] { '0', '1', '2', '3', '4', '5', '6', '7', '8', '9', 'A', 'B', 'C', 'D', 'E', 'F' };
        /// <summary>
        /// Static, so every instance and both crypto helpers share this one provider and its Key
        /// and IV.
        /// </summary>
        private static System.Security.Cryptography.DESCryptoServiceProvider des = new System.Security.Cryptography.DESCryptoServiceProvider();
        public StringEncryption()
        { }
    }
}
