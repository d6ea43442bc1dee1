using System;

namespace IntegrityKeyIVStruct
{
    /// <summary>
    /// Serializing this object also writes the private key and iv arrays.
    /// </summary>
    [Serializable]
    public class IntegrityKeyIV
    {
        /// <summary>
        /// key for a symmetric encryption
        /// </summary>
        private byte[] key = null;

        /// <summary>
        /// initialization vector
        /// </summary>
        private byte[] iv = null;

        /// <summary>
        /// Constructor
        /// </summary>
        public IntegrityKeyIV()
        {
            // Key and IV stay null until assigned.
            ;
        }

        /// <summary>
        /// Parameterized constructor, all at once Initialize
        /// </summary>
        /// <param name="keyValue"> key for a symmetric encryption </param>
        /// <param name="ivValue"> initialization vector </param>
        public IntegrityKeyIV(byte[] keyValue, byte[] ivValue) : this()
        {
            // Arrays are stored by reference, so later edits to the caller's arrays show here;
            // null is accepted.
            this.key = keyValue;
            this.iv = ivValue;
        }

        /// <summary>
        /// key for a symmetric encryption
        /// </summary>
        public byte[] Key { get => key; set => key = value; }

        /// <summary>
        /// initialization vector
        /// </summary>
        public byte[] IV { get => iv; set => iv = value; }

    }
}
