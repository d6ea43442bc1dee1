using System;

using System.Drawing;
using System.IO;

namespace SymmetricKeyInImage
{
    /// <summary>
    /// A struct for PasswordKeyPair.
    /// </summary>
    [Serializable]
    public struct PasswordKeyPair
    {

        /// <summary>
        /// Stream of the key content.
        /// </summary>
        public Stream keyContent;
        /// <summary>
        /// String of the password
        /// </summary>
        public String password;


        /// <summary>
        /// Constructor of the PasswordKeyPair struct
        /// </summary>
        /// <param name="keyContent">Stream of the key content</param>
        /// <param name="password">Password of the key</param>
        public PasswordKeyPair(Stream keyContent, String password)
        {
            // Both fields are public and the struct is copied by value, but the Stream is a
            // reference, so every copy reads from and moves the same stream position.
            this.keyContent = keyContent;
            this.password = password;
        }
    }


    /// <summary>
    /// A struct for CarrierImage
    /// </summary>
    [Serializable]
    public struct CarrierImage
    {

        /// <summary>
        /// Carrier image for the key.
        /// </summary>
        public Image sourceImage;
        /// <summary>
        /// Resulted image.
        /// </summary>
        public Image resultImage;
        /// <summary>
        /// Count of picked pixels.
        /// </summary>
        public long countPixels;
        /// <summary>
        /// True if the grayscale image is used.
        /// </summary>
        public bool useGrayscale;
        /// <summary>
        /// Count of bytes to be hided.
        /// </summary>
        public long messageBytesToHide;


        /// <summary>
        /// Constructor of the CarrierImage struct
        /// </summary>
        /// <param name="sourceImage">Carrier image</param>
        /// <param name="resultImage">Resulted image</param>
        /// <param name="countPixels">Count of pixels</param>
        /// <param name="useGrayscale">Use grayscale algorythm</param>
        public CarrierImage(Image sourceImage, Image resultImage, long countPixels, bool useGrayscale)
        {
            // The images are references too, so copies of this struct share the same Image objects
            // and disposing one affects all copies.
            this.sourceImage = sourceImage;
            this.resultImage = resultImage;
            this.countPixels = countPixels;
            this.useGrayscale = useGrayscale;
            // A struct constructor must assign every field, so this count starts at zero and is
            // set separately once the bytes to hide are known.
            this.messageBytesToHide = 0;
        }
    }
}
