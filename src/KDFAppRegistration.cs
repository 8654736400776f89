/*
 * Serializable record of one module registration change: a context tag, an application name, and a
 * flag that is true for registering and false for unregistering. FKDFAppNotifications sends it
 * through the context. It adds MAplication to its module list, or removes it, only when Mcontext
 * equals its HR-module tag.
 */
namespace Cyvetro.Kadry.KDFAppServices
{
using System;

    [System.Serializable]
    public class KDFAppRegistration : EventArgs
    {
        private bool m_val;
        private string m_context;
        private string m_aplicat;

        /// <summary>
        /// Defaults to empty strings and false; an empty context never matches the HR-module tag,
        /// so the handler ignores such a registration.
        /// </summary>
        public KDFAppRegistration()
        {
            this.m_context = "";
            this.m_aplicat = "";
            this.m_val = false;
        }

        public KDFAppRegistration(string cont, string app, bool czy_rejestracja)
        {
            this.m_context = cont;
            this.m_aplicat = app;
            this.m_val = czy_rejestracja;
        }

        public KDFAppRegistration(KDFAppRegistration dan)
        {
            this.CopyFrom(dan);
        }

        /// <summary>
        /// Copies the fields as they are; a null source throws NullReferenceException.
        /// </summary>
        private void CopyFrom(KDFAppRegistration dan)
        {
            this.m_val = dan.Value;
            this.m_context = dan.Mcontext;
            this.m_aplicat = dan.MAplication;
        }

        public bool Value
        {
            get
            {
                return this.m_val;
            }
            set
            {
                this.m_val = value;
            }
        }

        public string Mcontext
        {
            get
            {
                return this.m_context;
            }
            set
            {
                this.m_context = value;
            }
        }

        public string MAplication
        {
            get
            {
                return this.m_aplicat;
            }
            set
            {
                this.m_aplicat = value;
            }
        }
    }
}
