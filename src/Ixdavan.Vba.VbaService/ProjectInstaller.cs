/*
 * Lets installation tools register the service: RunInstaller exposes this installer, which
 * installs a service that runs as LocalSystem and starts automatically. The installed service name
 * matches the name BackupService gives itself.
 */
using System.ComponentModel;
using System.Configuration.Install;
using System.ServiceProcess;

namespace Ixdavan.Vba.VbaService
{
    [RunInstaller(true)]
    public class ProjectInstaller : Installer
    {
        private ServiceProcessInstaller serviceProcessInstaller1;
        private ServiceInstaller serviceInstaller1;
        private IContainer components = null;

        public ProjectInstaller()
        {
            InitializeComponent();
        }

        private void serviceProcessInstaller1_AfterInstall(object sender, InstallEventArgs e)
        {
            
        }

        private void serviceInstaller1_AfterInstall(object sender, InstallEventArgs e)
        {

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            serviceProcessInstaller1 = new ServiceProcessInstaller();
            serviceInstaller1 = new ServiceInstaller();

            serviceProcessInstaller1.Account = ServiceAccount.LocalSystem;
            serviceProcessInstaller1.Password = null;
            serviceProcessInstaller1.Username = null;
            serviceProcessInstaller1.AfterInstall += serviceProcessInstaller1_AfterInstall;

            serviceInstaller1.ServiceName = "Ixdavan Virtual Backup Appliance";
            serviceInstaller1.StartType = ServiceStartMode.Automatic;
            serviceInstaller1.AfterInstall += serviceInstaller1_AfterInstall;

            Installers.AddRange(new Installer[]
            {
                serviceProcessInstaller1,
                serviceInstaller1
            });
        }
    }
}
