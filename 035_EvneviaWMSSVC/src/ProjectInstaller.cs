/*
 * Registers the service with the installer tooling: RunInstaller(true) lets installation tools
 * find this class. Its constructor configures one process installer and one service installer and
 * adds both to Installers.
 */
using System.Configuration.Install;
using System.ComponentModel;
using System.ServiceProcess;

namespace Evnevia.WMSSVC
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private Container components = null;

        private const string ServiceName = "Evnevia.WMSSVC";
        private const string DisplayName = "EVNEVIA.WMSSVC";      

        private ServiceInstaller serviceInstaller = new ServiceInstaller();
        private ServiceProcessInstaller processInstaller = new ServiceProcessInstaller();

        public ProjectInstaller()
        {
            InitializeComponent();

            ProceedInstallers();       
        }

        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; base.Dispose handles the installers.
            if (disposing && components != null) components.Dispose();            

            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        #endregion

        private void ProceedInstallers()
        {
            serviceInstaller.DisplayName = DisplayName;
            serviceInstaller.ServiceName = ServiceName;
            // Automatic means Windows starts the service at boot.
            serviceInstaller.StartType = ServiceStartMode.Automatic;

            // The User account type makes installation ask for a user name and password, since
            // none is set here.
            processInstaller.Account = ServiceAccount.User;      
            
            Installers.Add(processInstaller);
            Installers.Add(serviceInstaller);
        }
    }
}
