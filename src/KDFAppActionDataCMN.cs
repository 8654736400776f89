/*
 * Carrier sent through the notification context: a DataChangedEventArgs with an empty identifier
 * that holds either action data or a registration. Each payload constructor sets one part and
 * leaves the other null, and the FKDFAppNotifications handler checks the two parts separately.
 */
namespace Cyvetro.Kadry.KDFAppServices
{
    using System;
    using Symfonia.Common.Defs;

    [Serializable]
    public class KDFAppActionDataCMN : DataChangedEventArgs
    {
        private KDFAppActionData m_dane;
        private KDFAppRegistration m_reg;

        /// <summary>
        /// Copies only the base arguments; both payloads start null, so the handler takes no action
        /// for such a value.
        /// </summary>
        public KDFAppActionDataCMN(DataChangedEventArgs args)
          : base(args)
        {
            this.m_dane = null;
            this.m_reg = null;
        }

        public KDFAppActionDataCMN(KDFAppActionData dane, DataChangeType dcht, RemoteNotificationInformation remoteNotification)
          : base(CIdentifier.Empty, dcht, remoteNotification)
        {
            this.m_dane = dane;
            this.m_reg = null;
        }

        public KDFAppActionDataCMN(KDFAppRegistration registrat, DataChangeType dcht, RemoteNotificationInformation remoteNotification)
          : base(CIdentifier.Empty, dcht, remoteNotification)
        {
            this.m_dane = null;
            this.m_reg = registrat;
        }

        public KDFAppActionData dane
        {
            get
            {
                return this.m_dane;
            }
            set
            {
                this.m_dane = value;
            }
        }

        public KDFAppRegistration registration
        {
            get
            {
                return this.m_reg;
            }
            set
            {
                this.m_reg = value;
            }
        }
    }
}
