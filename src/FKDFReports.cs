/*
 * Keeps a set of KDF reports in step with the platform's permission system: each report is listed
 * from the KDF database table, registered as an element of a dedicated element kind, and guarded
 * by four execute operations. Initialize must succeed before any other member can be used. It runs
 * ManageKDFReportsElementKind, which loads or creates that element kind and its operations and
 * stores their ids in static fields. The secure, grant, deny and verify methods all turn report
 * names into element ids through GetKDFReportsElements, so a report has no permissions until
 * SecureKDFReports has made its element. ExecuteKDFReport passes a report and its serialized
 * parameters to the KDF COM server and wraps the returned status in a token.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Data.Common;
using System.Linq;

using Cyvetro.Common.Interfaces;
using Cyvetro.Kadry.Defs;
using Cyvetro.Kadry.KDFAppCOMServer;

using Symfonia.Common.Clasifications;
using Symfonia.Common.Clasifications.Clasification;
using Symfonia.Common.Defs;
using Symfonia.Common.Application;
using Symfonia.Common.DAL;
using Symfonia.Common.Licencing;
using Symfonia.Common.Services;
using Symfonia.Common.StructTree.Struct;
using Symfonia.Common.Subjects;
using Symfonia.Common.Subjects.Employees;
using Symfonia.Common.Users;

namespace Cyvetro.Kadry.KDFAppServices
{
    public static class FKDFReports
    {
        #region Constants
        #region Operations
        /// <summary>
        /// Fixed GUIDs of the four execute operations. ManageKDFReportsElementKind matches stored
        /// operations against them, so changing a value makes it register a new operation instead
        /// of finding the old one.
        /// </summary>
        static private readonly Guid OperationGuid_ExecuteReport_For_Myself =
            new Guid("{60E8BDF5-3B12-476f-89F8-061FF0E5209A}");
        static private readonly Guid OperationGuid_ExecuteReport_For_Subordinates =
            new Guid("{920C7F1B-F1AE-4984-A9FE-2770A8E9F1BE}");
        static private readonly Guid OperationGuid_ExecuteReport_For_Subsidiary_Cells =
            new Guid("{E2EF0978-FF57-4b8f-9755-41A7D5C12C8D}");
        static private readonly Guid OperationGuid_ExecuteReport_For_All =
            new Guid("{22A07565-3D43-4f80-8283-A7D7D28CC1A7}");

        /// <summary>
        /// Display names used as both name and description when an operation is first registered;
        /// existing operations are matched by GUID, not by these names.
        /// </summary>
        public const string OperationName_ExecuteReport_For_Myself = "Wykonywanie raportu dla siebie";
        public const string OperationName_ExecuteReport_For_Subordinates = "Wykonywanie raportu dla podwładnych";
        public const string OperationName_ExecuteReport_For_Subsidiary_Cells = "Wykonywanie raportu dla komórek zależnych";
        public const string OperationName_ExecuteReport_For_All = "Wykonywanie raportu dla wszystkich";

        /// <summary>
        /// Ids of the stored operations, filled in by ManageKDFReportsElementKind. They stay null
        /// until that method has run, and the public OperationId properties read them without
        /// calling Initialize.
        /// </summary>
        static private Symfonia.Common.Defs.IIdentifier m_OperationId_ExecuteReport_For_Myself;
        static private Symfonia.Common.Defs.IIdentifier m_OperationId_ExecuteReport_For_Subordinates;
        static private Symfonia.Common.Defs.IIdentifier m_OperationId_ExecuteReport_For_Subsidiary_Cells;
        static private Symfonia.Common.Defs.IIdentifier m_OperationId_ExecuteReport_For_All;
        #endregion
        #region Element Kind
        /// <summary>
        /// GUID used to look up the element kind; the name below becomes its shortcut and name only
        /// when the kind has to be created.
        /// </summary>
        static private readonly Guid KDFReports_ElementKind_Guid = Symfonia.Common.Users.Fconst.KDFReports_ElementKind_Guid;
        public const string KDFReports_ElementKind_Name = "Raporty KDF";

        /// <summary>
        /// Element kind loaded or created during initialization. Almost every other method reads
        /// its Id, so they call Initialize first and fail if it was never set.
        /// </summary>
        static private Symfonia.Common.StructTree.Struct.IElementKind m_KDFReportsElementKind;
        #endregion
        #endregion
        #region Initialization
        /// <summary>
        /// Serves both as the lock object and as the flag for a finished initialization; it is
        /// tested as a bool and set through State.
        /// </summary>
        static private Symfonia.Common.Defs.BoolLock m_Initialized = new Symfonia.Common.Defs.BoolLock(false);
        /// <summary>
        /// Set while Initialize or Deinitialize is running. The lock can be taken again by the same
        /// thread, so this flag is what stops the nested Initialize call made by
        /// ManageKDFReportsElementKind from running the setup a second time.
        /// </summary>
        static private bool m_Initializing = false;

        static public void StaticConstruct()
        {
        }

        /// <summary>
        /// Idempotent setup that every public method calls first. Employee events are initialized,
        /// then the element kind and operations are loaded or created. The flag is set only if that
        /// succeeds, so a failed run leaves it false and the next call tries again. Exceptions are
        /// added to the result rather than thrown.
        /// </summary>
        static public Symfonia.Common.Defs.IResult Initialize()
        {
            CResult result = CResult.New (ResultName("Initialize"));
            try	
	        {
                lock (m_Initialized)
                {
                    // Returns at once, with an empty successful result, both when setup is already
                    // done and when this is the nested call from ManageKDFReportsElementKind on
                    // the same thread.
                    if (m_Initializing || m_Initialized)
                        return result;

                    try
                    {
                        m_Initializing = true;
                        result.CheckAndVerify(FKDFEmployeeEvents.Initialize());
                        // On failure the method returns before m_Initialized.State is set; the
                        // finally block still clears m_Initializing.
                        if (!result.Check(ManageKDFReportsElementKind()))
                            return result;

                        m_Initialized.State = true;
                    }
                    finally
                    {
                        // Cleared in finally so that an exception during setup cannot leave later
                        // calls returning early forever.
                        m_Initializing = false;
                    }
                }
            }
	        catch (Exception ex)
	        {
                result.Add(ex);
	        }

            return result;
        }

        /// <summary>
        /// Only clears the initialized flag; the stored element kind and operation ids are kept,
        /// and the next Initialize call loads them again.
        /// </summary>
        static public Symfonia.Common.Defs.IResult Deinitialize()
        {
            CResult result = CResult.New (ResultName("Deinitialize"));
            try	
	        {
                lock (m_Initialized)
                {
                    // Nothing to undo if setup never finished or is still in progress on this
                    // thread.
                    if (m_Initializing || !m_Initialized)
                        return result;

                    try
                    {
                        m_Initializing = true;
                        m_Initialized.State = false;
                    }
                    finally
                    {
                        m_Initializing = false;
                    }
                }
            }
	        catch (Exception ex)
	        {
                result.Add(ex);
	        }

            return result;
        }

        static private string ServiceName
        {
            get { return typeof(FKDFReports).Name; }
        }

        /// <summary>
        /// Builds the result name from the class name, for example "FKDFReports.Initialize".
        /// </summary>
        static private string ResultName(string name)
        {
            return ServiceName + "." + name;
        }
        #endregion
        #region KDFReports
        #region Retrieving
        /// <summary>
        /// Reads reports from the BASPROG table. An empty or null nameLike leaves the condition
        /// null, so every row is returned; otherwise the shortcut column is filtered with a Like
        /// comparison against that pattern.
        /// </summary>
        static public IResult GetKDFReports(out DREnumerable<CKDFReport> reports, string nameLike)
        {
            var result = SCTParamsValidator.Validate("GetKDFReports");
            reports = null;
            if (!result || !result.Check(Initialize()))
                return result;
            try
            {
                var dataTable = new KDFDataSet.BASPROGDataTable();
                var condition = String.IsNullOrEmpty(nameLike) ? null : new CCondition(dataTable.skrotColumn, Symfonia.Common.Defs.SSOperationType.Like, nameLike);
                var dalResult = DALFExec.ExecuteCmd(new CDALRequest(dataTable,
                                                                    ResultSetModifiers.HasPrimary,
                                                                    condition));
                if (!result.Check(dalResult))
                    return result;

                // A successful query without a reader leaves reports null and the result
                // successful, so callers must check for null as well as the result.
                if (dalResult.DataReader == null)
                    return result;

                // Report objects are produced from the open reader as it is enumerated, not read
                // into memory here.
                reports = new DREnumerable<CKDFReport>(dalResult.DataReader);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }

        /// <summary>
        /// Returns only reports that have been secured: an inner join keeps BASPROG rows whose
        /// shortcut equals the shortcut of an element of the KDF reports element kind. A report
        /// whose element was never made by SecureKDFReports is not returned.
        /// </summary>
        static public IResult GetSharedKDFReports(out DREnumerable<CKDFReport> reports)
        {
            var result = SCTParamsValidator.Validate("GetSharedKDFReports");
            reports = null;
            if (!result || !result.Check(Initialize()))
                return result;
            try
            {
                var tblKDFReports = new KDFDataSet.BASPROGDataTable();
                var tblAccessElements = new Symfonia.Common.StructTree.Struct.DataSetStruct.ElementsDataTable();
                var dalResult = DALFExec.ExecuteCmd(new CDALRequest(null as System.Data.DataTable,
                                                                    null as System.Data.DataSet,
                                                                    CDALRequest.GetResCols(tblKDFReports),
                                                                    new IJoinCriteria[] { new CJoinCriteria(tblKDFReports.skrotColumn,
                                                                                                            tblAccessElements.ShortcutColumn,
                                                                                                            Symfonia.Common.DAL.SSJoinType.Internal,
                                                                                                            new CCondition(tblAccessElements.ElementKindIdColumn,
                                                                                                                           m_KDFReportsElementKind.Id.IntId)) },
                                                                    null as ICondition[],  
                                                                    null as IOrderedCol[],  
                                                                    null as IAggregate[],
                                                                    null as DALParameter[],
                                                                    ResultSetModifiers.HasPrimary));

                if (!result.Check(dalResult))
                    return result;

                if (dalResult.DataReader == null)
                    return result;

                reports = new DREnumerable<CKDFReport>(dalResult.DataReader);
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        #endregion
        /// <summary>
        /// Runs a report on the KDF application server. A missing KDF installation is reported by
        /// throwing, before validation, instead of through the result. The report must have a name
        /// and parameters must be non-null. The parameters are serialized and passed with the
        /// report name to the COM server. The returned status becomes a token with a new random ID.
        /// </summary>
        static public IResult ExecuteKDFReport(IKDFReport report, IReportExecuteParameters parameters, out IReportExecuteToken token)
        {
            if (!FKDFAppServices.KDFExists)
                throw new KDFAppServicesException(KDFAppServicesResources.NO_KDF);

            var result = SCTParamsValidator.Validate("ExecuteKDFReport", new CParamValidator("report", report, report != null && !String.IsNullOrEmpty(report.Name)),
                                                                         new CParamValidator("parameters", parameters, parameters != null));
            token = null;
            if (!result || !result.Check(Initialize()))
                return result;
            try
            {

                // The COM object scope is disposed when the block ends, so the server is held only
                // for the single call.
                using (var appServer = new KDFAppCOMObjectScope())
                {
                    var xmlParameters = new CReportExecuteParameters(parameters).Serialize();
                    var execStatus = appServer.KDFirm.Raporty.ExecuteReportFromHRF(report.Name, 
                                                                                   xmlParameters);
                    // The raw status from the server is cast straight to EReportExecuteStatus; the
                    // token also keeps the caller's original report and parameter objects.
                    token = new CReportExecuteToken()
                    {
                        ID = Guid.NewGuid(),
                        Parameters = parameters,
                        Report = report,
                        Status = (EReportExecuteStatus)execStatus,
                    };
                }
            }
            catch (Exception ex)
            {
                result.Add(ex);
            }

            return result;
        }
        #endregion
        #region Permission Management
        #region Operations
        /// <summary>
        /// Each call returns a new CIdentifier built from the stored operation id. These getters do
        /// not call Initialize, so they rely on an earlier successful initialization.
        /// </summary>
        static public IIdentifier OperationId_ExecuteReport_For_Myself
        {
            get { return new CIdentifier(m_OperationId_ExecuteReport_For_Myself); }
        }
        static public IIdentifier OperationId_ExecuteReport_For_Subordinates
        {
            get { return new CIdentifier(m_OperationId_ExecuteReport_For_Subordinates); }
        }
        static public IIdentifier OperationId_ExecuteReport_For_Subsidiary_Cells
        {
            get { return new CIdentifier(m_OperationId_ExecuteReport_For_Subsidiary_Cells); }
        }
        static public IIdentifier OperationId_ExecuteReport_For_All
        {
            get { return new CIdentifier(m_OperationId_ExecuteReport_For_All); }
        }
        #endregion
        #region Element Kind
        /// <summary>
        /// Unlike the operation getters, this one makes sure initialization has happened and passes
        /// its result to SCTUtility.Verify before wrapping the stored element kind.
        /// </summary>
        static public IElementKind KDFReportsElementKind
        {
            get
            {
                SCTUtility.Verify(Initialize());
                return new CElementKind(m_KDFReportsElementKind);
            }
        }

        /// <summary>
        /// Lists the operations currently stored for the KDF reports element kind, which includes
        /// the four execute operations once initialization has succeeded.
        /// </summary>
        static public IResult GetKDFReportsElementKindOperations(out List<IOperation> operations)
        {
            operations = null;
            var result = SCTParamsValidator.Validate("GetKDFReportsElementKindOperations");
            if (!result || !result.Check(Initialize()))
                return result;

            result.Check(FEKOperations.GetAllOperationsForElementKind(m_KDFReportsElementKind.Id, out operations));
            return result;
        }

        /// <summary>
        /// Loads the element kind by GUID, or creates and saves it, then makes sure all four
        /// execute operations exist and stores their ids. It is called from Initialize while
        /// m_Initializing is set, so its own Initialize call returns at once. Work is done under
        /// the application state lock when the application is running.
        /// </summary>
        static private IResult ManageKDFReportsElementKind()
        {
            var result = SCTParamsValidator.Validate("ManageKDFReportsElementKind");
            if (!result || !result.Check(Initialize()))
                return result;
            try
            {
                using (FApplication.AcquireStateLockIf(
                           ApplicationState.Running))
                {
                    result.CheckAndVerify(FElementKind.GetElementKindByGuid(KDFReports_ElementKind_Guid, out m_KDFReportsElementKind));

                    // At most two passes. Example with nothing stored yet: pass one creates the
                    // kind, skips the else branch, finds all four ids null and registers the four
                    // operations; pass two reads those operations back, fills the ids and leaves
                    // the loop because nothing is missing. When everything already exists, pass
                    // one fills the ids and breaks.
                    for (int i = 0; i < 2; i++)
                    {
                        if (m_KDFReportsElementKind == null)
                        {
                            result.CheckAndVerify(FElementKind.NewElementKind(out m_KDFReportsElementKind));
                            m_KDFReportsElementKind.Shortcut = KDFReports_ElementKind_Name;
                            m_KDFReportsElementKind.Name = KDFReports_ElementKind_Name;
                            m_KDFReportsElementKind.Id.GuidId = KDFReports_ElementKind_Guid;
                            // Owner is written only when the kind is created; an existing kind is
                            // left as it is.
                            m_KDFReportsElementKind.Owner = "KIP";
                            result.CheckAndVerify(FElementKind.SaveElementKind(m_KDFReportsElementKind));
                        }
                        else
                        {
                            List<IOperation> operations;
                            result.CheckAndVerify(FEKOperations.GetAllOperationsForElementKind(m_KDFReportsElementKind.Id, out operations));
                            // Operations are matched by GUID. Any operation with an unknown GUID
                            // is ignored, and a null operations list would throw here and be added
                            // to the result by the catch below.
                            foreach (IOperation operation in operations)
                            {
                                if (operation.Id.GuidId.Equals(OperationGuid_ExecuteReport_For_Myself))
                                    m_OperationId_ExecuteReport_For_Myself = operation.Id;
                                else if (operation.Id.GuidId.Equals(OperationGuid_ExecuteReport_For_Subordinates))
                                    m_OperationId_ExecuteReport_For_Subordinates = operation.Id;
                                else if (operation.Id.GuidId.Equals(OperationGuid_ExecuteReport_For_Subsidiary_Cells))
                                    m_OperationId_ExecuteReport_For_Subsidiary_Cells = operation.Id;
                                else if (operation.Id.GuidId.Equals(OperationGuid_ExecuteReport_For_All))
                                    m_OperationId_ExecuteReport_For_All = operation.Id;
                            }
                        }

                        var operationsToAdd = new List<IOperation>();
                        if (m_OperationId_ExecuteReport_For_Myself == null)
                            operationsToAdd.Add(new COperation(OperationGuid_ExecuteReport_For_Myself,
                                                               OperationName_ExecuteReport_For_Myself,
                                                               OperationName_ExecuteReport_For_Myself));
                        if (m_OperationId_ExecuteReport_For_Subordinates == null)
                            operationsToAdd.Add(new COperation(OperationGuid_ExecuteReport_For_Subordinates,
                                                               OperationName_ExecuteReport_For_Subordinates,
                                                               OperationName_ExecuteReport_For_Subordinates));
                        if (m_OperationId_ExecuteReport_For_Subsidiary_Cells == null)
                            operationsToAdd.Add(new COperation(OperationGuid_ExecuteReport_For_Subsidiary_Cells,
                                                               OperationName_ExecuteReport_For_Subsidiary_Cells,
                                                               OperationName_ExecuteReport_For_Subsidiary_Cells));
                        if (m_OperationId_ExecuteReport_For_All == null)
                            operationsToAdd.Add(new COperation(OperationGuid_ExecuteReport_For_All,
                                                               OperationName_ExecuteReport_For_All,
                                                               OperationName_ExecuteReport_For_All));
                        // No missing operation ends the loop early; otherwise they are added and
                        // the next pass reads their ids back.
                        if (operationsToAdd.Count <= 0)
                            break;

                        bool isAlreadySecured;
                        result.CheckAndVerify(FPermissions.IsElementKindAlreadySecured(m_KDFReportsElementKind.Id, out isAlreadySecured));
                        // The first time, the element kind is secured together with the missing
                        // operations; once it is secured, the missing operations are only added to
                        // it.
                        if (!isAlreadySecured)
                            result.CheckAndVerify(FPermissions.SecureElementKind(m_KDFReportsElementKind.Id,
                                                                                 KDFReports_ElementKind_Name, KDFReports_ElementKind_Name,
                                                                                 operationsToAdd));
                        else
                            result.CheckAndVerify(FEKOperations.AddOperation(operationsToAdd,
                                                                             m_KDFReportsElementKind.Id));
                    }
                }
            }
	        catch (Exception ex)
	        {
                result.Add(ex);
	        }
            return result;
        }
        #endregion
        #region Element
        /// <summary>
        /// Registers each report as an element of the KDF reports kind, using the report name as
        /// both shortcut and title, so that permissions can be granted on it. Reports that already
        /// have an element are skipped, so repeated calls are harmless. All saves run in one
        /// transaction under the logon lock.
        /// </summary>
        static public IResult SecureKDFReports(ICollection<IKDFReport> reports)
        {
            var result = SCTParamsValidator.Validate("SecureKDFReports", new CParamValidator("reports", reports, reports != null && reports.Count > 0));
            if (!result || !result.Check(Initialize()))
                return result;

            try	
	        {
                using (FLoginService.AcquireLogonLockIf(true))
                {
                    using (var scope = new TransScope())
                    {
                        foreach (var report in reports)
                        {
                            IElement element;
                            result.CheckAndVerify(FElements.GetElementByShortcut(report.Name, m_KDFReportsElementKind.Id, 
                                                                                 false, out element));
                            if (element == null)
                            {
                                result.CheckAndVerify(FElements.NewElement(out element));
                                element.Shortcut = report.Name;
                                element.Title = report.Name;
                                element.ElementKind = m_KDFReportsElementKind.Id;
                                result.CheckAndVerify(FElements.SaveElement(element));
                            }
                        }

                        // Reached only when no exception was thrown in the loop; if one was, the
                        // scope is disposed without Complete.
                        scope.Complete();
                    }
                }
            }
	        catch (Exception ex)
	        {
		        result.Add(ex);
	        }

            return result;
        }

        /// <summary>
        /// Reverses SecureKDFReports. Access to the given reports is first denied to every user,
        /// with a null operations list, and then their elements are removed, all in one
        /// transaction. Reports without an element are skipped.
        /// </summary>
        static public IResult UnsecureKDFReports(ICollection<IKDFReport> reports)
        {
            var result = SCTParamsValidator.Validate("SecureKDFReports", new CParamValidator("reports", reports, reports != null && reports.Count > 0));
            if (!result || !result.Check(Initialize()))
                return result;

            try	
	        {
                using (FLoginService.AcquireLogonLockIf(true))
                {
                    using (var scope = new TransScope())
                    {
                        IList<IUser> users;
                        result.CheckAndVerify(FUsers.Filter.All(out users));
                        var userIds = new List<IIdentifier>();
                        foreach (var user in users)
                            userIds.Add(user.Id);
                        // Has to run before the elements are removed, because DenyAccessToReports
                        // finds the element ids by looking up report names, and it could not find
                        // them afterwards.
                        result.CheckAndVerify(DenyAccessToReports(reports, null, userIds));

                        foreach (var report in reports)
                        {
                            IElement element;
                            result.CheckAndVerify(FElements.GetElementByShortcut(report.Name, m_KDFReportsElementKind.Id, 
                                                                                 false, out element));
                            if (element != null)
                                result.CheckAndVerify(FElements.RemoveElement(element.Id));
                        }

                        scope.Complete();
                    }
                }
            }
	        catch (Exception ex)
	        {
		        result.Add(ex);
	        }

            return result;
        }

        /// <summary>
        /// Returns every element of the KDF reports kind, that is every report secured so far.
        /// </summary>
        static public IResult GetKDFReportsElements(out DREnumerable<CElement> elements)
        {
            elements = null;
            var result = SCTParamsValidator.Validate("GetKDFReportsElements");
            if (!result || !result.Check(Initialize()))
                return result;

            try	
	        {
                result.Check(FElements.GetElements(m_KDFReportsElementKind.Id, out elements));
            }
	        catch (Exception ex)
	        {
		        result.Add(ex);
	        }

            return result;
        }

        /// <summary>
        /// Returns the elements whose shortcut is one of the given report names, using an In
        /// condition. Reports that were never secured are simply absent, so fewer elements than
        /// reports may come back.
        /// </summary>
        static public IResult GetKDFReportsElements(out DREnumerable<CElement> elements, 
                                                    ICollection<IKDFReport> reports)
        {
            elements = null;
            var result = SCTParamsValidator.Validate("GetKDFReportsElements", new CParamValidator("reports", reports, reports != null && reports.Count > 0));
            if (!result || !result.Check(Initialize()))
                return result;

            try	
	        {
                // Element shortcuts are the report names set by SecureKDFReports, so names are the
                // key that links a report to its element.
                var reportNames = new List<string>();
                foreach (var report in reports)
                    reportNames.Add(report.Name);

                var tblElements = new Symfonia.Common.StructTree.Struct.DataSetStruct.ElementsDataTable();
                result.Check(FElements.GetElements(out elements,
                                                   m_KDFReportsElementKind.Id,
                                                   null as ICollection<Symfonia.Common.DAL.IJoinCriteria>,
                                                   null as ICollection<Symfonia.Common.DAL.IOrderedCol>,
                                                   new ICondition[] { new CCondition(tblElements.ShortcutColumn, 
                                                                                     Symfonia.Common.Defs.SSOperationType.In,
                                                                                     reportNames) },
                                                   -1));
            }
	        catch (Exception ex)
	        {
		        result.Add(ex);
	        }

            return result;
        }

        /// <summary>
        /// Same lookup as above, reduced to element ids. The list is always created, so callers
        /// never get null; it stays empty when the query fails.
        /// </summary>
        static public IResult GetKDFReportsElements(out List<IIdentifier> elementsIds,
                                                    ICollection<IKDFReport> reports)
        {
            elementsIds = new List<IIdentifier>();

            DREnumerable<CElement> elements;
            var result = GetKDFReportsElements(out elements, reports);
            if (result.Success)
            {
                foreach (var element in elements)
                    elementsIds.Add(element.Id);
            }

            return result;
        }
        #endregion
        #region Access Rights to Report
        /// <summary>
        /// Grants the given operations on the given reports to the given users. All three
        /// collections must be non-empty. Report names are turned into element ids first, so
        /// unsecured reports receive no grant.
        /// </summary>
        static public IResult GrantAccessToReports(ICollection<IKDFReport> reports,
                                                   ICollection<IIdentifier> operations,
                                                   ICollection<IIdentifier> users)
        {
            var result = SCTParamsValidator.Validate("GrantAccessToReports", new CParamValidator("reports", reports, reports != null && reports.Count > 0),
                                                                             new CParamValidator("operations", operations, operations != null && operations.Count > 0),
                                                                             new CParamValidator("users", users, users != null && users.Count > 0));
            if (!result || !result.Check(Initialize()))
                return result;

            try	
	        {
                using (FLoginService.AcquireLogonLockIf(true))
                {
                    List<IIdentifier> reportsIdList;
                    result.CheckAndVerify(GetKDFReportsElements(out reportsIdList, reports));

                    result.Check(FPermissions.GrantAccessToElement(users, reportsIdList, operations));
                }
            }
	        catch (Exception ex)
	        {
		        result.Add(ex);
	        }

            return result;
        }

        /// <summary>
        /// Denies access to the given reports. Only reports is validated: operations and users are
        /// passed through as they are, and UnsecureKDFReports relies on this to pass null
        /// operations.
        /// </summary>
        static public IResult DenyAccessToReports(ICollection<IKDFReport> reports,
                                                   ICollection<IIdentifier> operations,
                                                   ICollection<IIdentifier> users)
        {
            var result = SCTParamsValidator.Validate("DenyAccessToReports", new CParamValidator("reports", reports, reports != null && reports.Count > 0));
            if (!result || !result.Check(Initialize()))
                return result;

            try	
	        {
                using (FLoginService.AcquireLogonLockIf(true))
                {
                    List<IIdentifier> reportsIdList;
                    result.CheckAndVerify(GetKDFReportsElements(out reportsIdList, reports));

                    result.CheckAndVerify(FPermissions.DenyAccessToElement(users, reportsIdList, operations));
                }
            }
	        catch (Exception ex)
	        {
		        result.Add(ex);
	        }

            return result;
        }

        /// <summary>
        /// Checks whether a user may perform one operation on one report. The report must have a
        /// name and both ids must be non-empty. granted is false unless the permission check sets
        /// it.
        /// </summary>
        static public IResult VerifyAccessToReport(IKDFReport report, IIdentifier operation, IIdentifier user, out bool granted)
        {
            granted = false;
            var result = SCTParamsValidator.Validate("VerifyAccessToReport", new CParamValidator("report", report, report != null && !String.IsNullOrEmpty(report.Name)),
                                                                             new CParamValidator("operation", !CIdentifier.IsNullOrEmpty(operation)),
                                                                             new CParamValidator("user", !CIdentifier.IsNullOrEmpty(user)));
            if (!result || !result.Check(Initialize()))
                return result;

            try	
	        {
                List<IIdentifier> reportsIdList;
                result.CheckAndVerify(GetKDFReportsElements(out reportsIdList, new IKDFReport[] { report}));
                // Exactly one element id must be found for the report name; an unsecured report
                // throws here, the exception is added to the result and granted stays false.
                if (reportsIdList == null || reportsIdList.Count != 1 || CIdentifier.IsNullOrEmpty(reportsIdList[0]))
                    throw new KDFAppServicesException("Raport {0} nie został zabezpieczony", report);

                result.CheckAndVerify(FPermissions.VerifyAccessToElements(user, reportsIdList, new IIdentifier[] { operation }, out granted));
            }
	        catch (Exception ex)
	        {
		        result.Add(ex);
	        }

            return result;
        }
        #endregion
        #endregion
        #region Interfejsy dla zarządzania Raportami KDF

        /// <summary>
        /// Renames the element of a secured report, changing title and shortcut together so that
        /// name lookups keep finding it under the new name. If either name is null or empty, the
        /// validator result is returned without a change. If no element has the old name, nothing
        /// is saved.
        /// </summary>
        static public IResult ChangeSharedMZZReportName(string strOldName, string strNewName)
        {
            var result = SCTParamsValidator.Validate("ChangeSharedMZZReportName");
            if (String.IsNullOrEmpty(strOldName) || String.IsNullOrEmpty(strNewName))
                return result;

            if (!result || !result.Check(Initialize()))
                return result;

            try	
	        {
                IElement element;
                result.CheckAndVerify(FElements.GetElementByShortcut(strOldName, m_KDFReportsElementKind.Id, 
                                                                                 false, out element));
                if (element != null)
                {
                    element.Title = strNewName;
                    element.Shortcut = strNewName;
                    element.ElementKind = m_KDFReportsElementKind.Id;
                    result.CheckAndVerify(FElements.SaveElement(element));
                }

            }
	        catch (Exception ex)
	        {
		        result.Add(ex);
	        }

            return result;
        }

        #endregion
    }
}
