/*
 * Registers with install tooling the steps that install this program as a Windows service. The
 * constructor first creates the designer container and then configures two installers: a process
 * installer that runs the service under a user account, and a service installer for an
 * automatically starting service. Both are added to the Installers collection.
 */
using System.ComponentModel;
using System.ServiceProcess;
using System.Configuration.Install;

namespace Evnevia.WmsComm
{
    /// <summary>
    /// ProjectInstaller class, which handles the service installation.
    /// </summary> 
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        #region Member variables
        /// <summary>
        /// ServiceName is the key Windows uses to identify the installed service. DisplayName is
        /// the text shown in service management tools.
        /// </summary>
        private const string ServiceName = "Evnevia.WMSCOMM";
        private const string DisplayName = "EVNEVIA.WMSCOMM";
        private System.ComponentModel.Container components = null;
        
        ServiceInstaller serviceInstaller = new ServiceInstaller();
        ServiceProcessInstaller processInstaller = new ServiceProcessInstaller();
        #endregion

        #region ProjectInstaller constructor 
        public ProjectInstaller()
            : base()
        {
            this.InitializeComponent();
            this.ProceedInstallers();
        }      
        #endregion 
        
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion
        
        #region Private region
        private void ProceedInstallers()
        {
            this.serviceInstaller.DisplayName = DisplayName;
            this.serviceInstaller.ServiceName = ServiceName;
            this.serviceInstaller.StartType = System.ServiceProcess.ServiceStartMode.Automatic;
            // With the User account and no user name or password set here, installation asks for
            // the account credentials.
            this.processInstaller.Account = System.ServiceProcess.ServiceAccount.User;

            // The service installer and the process installer must be in the same collection,
            // because the process installer supplies the account the service runs under.
            this.Installers.Add(this.processInstaller);
            this.Installers.Add(this.serviceInstaller);
        }
        #endregion
    }
}
