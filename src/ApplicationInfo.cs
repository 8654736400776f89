using System.Collections.Generic;
using Sage.PL.App.Interfaces;
using Symfonia.Common.Defs;
using Sage.PL.App.Interfaces.Enums;

namespace Cyvetro.Kadry.KDFAppServices
{
    public class ApplicationInfo : BaseApplicationInfo, IApplicationInfo, IProductLineInfo
    {
        private static readonly AppDistribution appDist;

        public ApplicationInfo()
        {
        }

        public override string Copyright
        {
            get
            {
                var info = Symfonia.Common.Defs.ApplicationInfo.Info.ApplicationCopyright;
                return !string.IsNullOrEmpty(info) ? info :
                    "Microsoft/Portions of this Copyright © Microsoft Corporation.All rights reserved.";
            }
        }

        /// <summary>
        /// Returns the static appDist field, which no code in this class assigns.
        /// </summary>
        public override Sage.PL.App.Interfaces.Enums.AppDistribution Distribution
        {
            get { return appDist; }
        }

        /// <summary>
        /// CMNLibsRunParams4KDF copies this code into ClientId and uses it as the prefix of
        /// generated session ids.
        /// </summary>
        public override string ModuleCode => "KIP";

        public override List<string> OuterCopyrights => new List<string>
        {
            "Microsoft/Portions of this Copyright © Microsoft Corporation.All rights reserved."

        };

        public override string ProductName
        {
            get
            {
                var info = Symfonia.Common.Defs.ApplicationInfo.Info.ApplicationShortName;
                return !string.IsNullOrEmpty(info) ? info :
                    "Microsoft/Portions of this Copyright © Microsoft Corporation.All rights reserved.";
            }
        }

        public override Sage.PL.App.Interfaces.SageProductLine ProductLine
            => SageProductLine.Portal;




    }
}
