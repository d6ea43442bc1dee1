namespace Evnevia.Designer.Configuration
{
    using System.Security.Cryptography;

    /// <summary>
    ///     Klasa odzwierciedlająca konfigurację projektu.
    /// </summary>
    public class DAppConfiguration
    {
        /// <summary>
        ///     Konstruktor klasy DAppConfiguration.
        /// </summary>
        public DAppConfiguration()
        {
        }
    }
}
