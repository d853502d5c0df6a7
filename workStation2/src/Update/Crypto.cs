// STAND-IN: this is not the firmware decryption. The real Crypto (it decrypts an update file made
// of a 16-byte MD5 head and the encrypted image) is not in this repository, and neither its
// algorithm nor its key can be found in the code. So no decoder is written or guessed here: the
// call fails with NotSupportedException, and FormUpdate shows that as a failed update. A plain
// (unencrypted) image can still be sent with the form's debug box ticked, which skips this call.

using System;

namespace workStation2.Update
{
    /// <summary>
    /// Stand-in for the firmware file decryption (see the note at the top of the file).
    /// </summary>
    public static class Crypto
    {
        /// <summary>
        /// Would return the decrypted image of a file whose first 16 bytes (md5) were split from
        /// the rest (file_data_content). Always throws in this build.
        /// </summary>
        public static byte[] DecryptFromCombinedFile(byte[] md5, byte[] file_data_content)
        {
            throw new NotSupportedException("The firmware file decryption is not available in this build (its algorithm and key are not in the source); tick the debug box to send an unencrypted file.");
        }
    }
}
