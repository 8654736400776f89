/*
 * Supplies run parameters to the common-libraries layer from the application info injected at
 * construction. The client id is the module code, and display resources come from the KDF resource
 * manager. The session id comes from the open common-server session when there is one, and
 * otherwise from a generated id that is kept for reuse.
 */
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using Sage.PL.App.Interfaces;
using Sage.PL.CMNLibs.Interfaces;
using Cyvetro.Kadry.KDFAppServices.Properties;
using Symfonia.Common.Defs;

namespace Cyvetro.Kadry.KDFAppServices
{
    internal class CMNLibsRunParams4KDF : ICMNLibsRunParams
    {
        /// <summary>
        /// Caches the last session id returned, so a generated id stays stable between calls.
        /// </summary>
        string sessionId;
        string moduleCode;

        public CMNLibsRunParams4KDF(IApplicationInfo appInfo)
        {
            moduleCode = appInfo.ModuleCode;
        }

        public IEnumerable<AssemblyName> AdditionalModulesToLoad => new List<AssemblyName>();

        public string ClientId => moduleCode;

        public ResourceManager DisplayResources => KDFResourcesForCMN.ResourceManager;

        public bool RegisterCyvetroModulesVersion => true;

        public string SessionId
        {
            get
            {
                // An open session's id always wins and overwrites the cache. Otherwise, on the
                // first call only, an id is built as module code plus a new GUID, for example
                // "KIP" followed by the GUID text, and that id is reused afterwards.
                if (FCommonServer.CurrentSessionOpened && FCommonServer.CurrentSession != null)
                    sessionId = FCommonServer.CurrentSession.SessionId;
                else if (sessionId == null)
                    sessionId = this.moduleCode + System.Guid.NewGuid().ToString();
                return sessionId;
            }
        }

        public bool UIAllowed => true;

    }
}
