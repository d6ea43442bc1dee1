namespace Evnevia.ComposerCommon {
    using System.Security.Cryptography.X509Certificates;
    using System.Security.Cryptography;
    using Interop.CAPICOM;

}
