/*
 * Implements ILicencesAdminApp and always reports that this application is not the administration
 * app.
 */
using Sage.PL.OnlineLicencing.Interfaces;

namespace Cyvetro.Kadry.KDFAppServices
{
    class KDLicencesAdminApp : ILicencesAdminApp
    {
        public bool IsAdministrationApp
        {
            get
            {
                return false;
            }
        }
    }
}
