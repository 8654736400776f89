/*
 * Keeps, per server session, the identifiers of one classification definition, its classification
 * and two dimensions (Employee and Minutes). These records tag entries of the RCP table, and the
 * class reads and writes their values. Initialize hooks firm and user logon, entity registration
 * and change callbacks; when a user is logged on and the database check passes, the dimensions,
 * definition and classification are found or created by their fixed Guids and their ids are stored
 * in session data. Most public methods call Initialize first and then work from those session ids:
 * reads join RCP rows with employees and classification values, and saves write the RCP row before
 * its classification element. The change callbacks veto removing a dimension while a stored
 * procedure reports it in use, and most methods catch exceptions into the returned CResult.
 */
using Symfonia.Common.Defs;
using Symfonia.Common.StructTree.Struct;
using System;
using System.Collections.Generic;
using System.Data;
using Symfonia.Common.Application;
using Symfonia.Common.Users;
using Symfonia.Common.DAL;

namespace Cyvetro.Kadry.KDFAppServices
{
	public static class FKDFAppClassifications
	{
		/// <summary>
		/// Passed as both application arguments of the classification definition built in
		/// CreateClassifications.
		/// </summary>
		private static readonly string Name_App = "KIP";

		/// <summary>
		/// Fixed Guids of the definition, the classification and the two dimensions;
		/// CreateDimensions and CreateClassifications look each one up by its Guid and create it
		/// only when it is absent, so repeated runs reuse the same records.
		/// </summary>
		public static readonly Guid Guid_ClassificationDef_ZapisRCP = new Guid("{4577EFE1-5721-4adb-B8C9-34919D30B6E9}");
		public static readonly string Name_ClassificationDef_ZapisRCP = "Zapisy RCP";

		public static readonly Guid Guid_Classification_ZapisRCP = new Guid("{903B89F0-59A6-46c0-BB6D-10C9DC31AA67}");
		public static readonly string Name_Classification_ZapisRCP = "Zapisy RCP";
		
		public static readonly Guid Guid_Dimension_Employee = new Guid("{5FC29B44-642D-44a8-8890-7FFD8070E9A8}");
		public static readonly string Name_Dimension_Employee = "Pracownik";

		public static readonly Guid Guid_Dimension_Minutes = new Guid("{A9054CD6-5902-4e9a-9B01-239E53B17BA6}");
		public static readonly string Name_Dimension_Minutes = "Minuty";

		/// <summary>
		/// Keys under which SaveClassificationValues adds its counters to the result; the deleted
		/// counter is always added as 0.
		/// </summary>
		public const string _ValuesAdded = "ValuesAdded";
		public const string _ValuesUpdated = "ValuesUpdated";
		public const string _ValuesDeleted = "ValuesDeleted";

		/// <summary>
		/// Per-session state: the initialization flags and the four identifiers resolved by
		/// CreateDimensions and CreateClassifications. Every static property of the class reads and
		/// writes through the instance stored in the current session, so each session resolves its
		/// ids on its own.
		/// </summary>
		private class SessionData
		{
			/// <summary>
			/// Set while Initialize or Deinitialize runs, so that a nested call made from inside
			/// them returns at once instead of repeating the work.
			/// </summary>
			public bool m_Initializing = false;
			/// <summary>
			/// Serves both as the lock object of Initialize and Deinitialize and as the flag that
			/// initialization finished.
			/// </summary>
			public BoolLock m_Initialized = new BoolLock(false);

			public IIdentifier Id_ClassificationDef_ZapisRCP = null;
			public IIdentifier Id_Classification_ZapisRCP = null;
			public IIdentifier Id_Dimension_Minutes = null;
			public IIdentifier Id_Dimension_Employee = null;

			public void Initialize()
			{
			}
			public void Deinitialize()
			{
				// Only the flag is cleared; the four stored identifiers stay until
				// CreateDimensions and CreateClassifications overwrite them.
				m_Initialized.State = false;
			}
		}

		/// <summary>
		/// Fetches this class's SessionData from the current server session under the key
		/// ServiceName, creating and storing an empty one on first access, so the getter never
		/// returns null.
		/// </summary>
		private static SessionData m_SessionData
		{
			get
			{
				string name = ServiceName;
				var session = Symfonia.Common.Defs.FCommonServer.CurrentSession;
				SessionData data = session.GetData<SessionData>(name);
				if (data == null)
				{
					data = new SessionData();
					session[name] = data;
				}
				return data;
			}
		}

		private static BoolLock m_Initialized
		{
			get
			{
				return m_SessionData.m_Initialized;
			}
			set
			{
				m_SessionData.m_Initialized = value;
			}
		}
		private static bool m_Initializing
		{
			get
			{
				return m_SessionData.m_Initializing;
			}
			set
			{
				m_SessionData.m_Initializing = value;
			}
		}

		/// <summary>
		/// Runs once per session: later calls return at once while initialization runs or after it
		/// finished. Lock on the session's BoolLock is re-entrant for the same thread, which
		/// matters because the logon handlers called below call Initialize again; those nested
		/// calls see m_Initializing set and return an empty success result. The Initialized flag is
		/// set only after every step succeeded, so a failed run is retried on the next call.
		/// </summary>
		public static IResult Initialize()
		{
			CResult result = CResult.New(ResultName("Initialize"));
			try
			{
				lock (m_Initialized)
				{
					if (m_Initializing || m_Initialized)
					{
						return result;
					}

					try
					{
						m_Initializing = true;

						// Classification services must be up before any handler or callback that
						// uses them is attached.
						if (!result.Check(FClasifications.Initialize()))
						{
							return result;
						}

						// Each handler is removed first, so a retry after an early failed return
						// below does not attach it twice.
						FApplication.FirmLoggedOn -= FApplication_FirmLoggedOn;
						FApplication.FirmLoggedOn += FApplication_FirmLoggedOn;
						FApplication.FirmLoggedOff -= FApplication_FirmLoggedOff;
						FApplication.FirmLoggedOff += FApplication_FirmLoggedOff;
						FLoginService.UserLoggedOn -= FLoginService_UserLoggedOn;
						FLoginService.UserLoggedOn += FLoginService_UserLoggedOn;
						Symfonia.Common.DAL.DALFRegistration.RegisterEntitiesEvent -= DALFRegistration_RegisterEntitiesEvent;
						Symfonia.Common.DAL.DALFRegistration.RegisterEntitiesEvent += DALFRegistration_RegisterEntitiesEvent;

						// Handlers only react to future events, so a firm or user already logged
						// on is handled here directly with a null sender.
						if (FApplication.State == ApplicationState.FirmLoggedOn)
						{
							if (!result.Check(FApplication_FirmLoggedOn(null, EventArgs.Empty)))
							{
								return result;
							}
						}

						if (FLoginService.IsAnyUserLoggedIn())
						{
							// With a user logged on this path runs CreateClassifications, so the
							// session identifiers are filled before the Initialized flag is set.
							if (!result.Check(FLoginService_UserLoggedOn(null, EventArgs.Empty)))
							{
								return result;
							}
						}

						if (!result.Check(FDimensions.RegisterForChanges(OnDimensionChanged)))
						{
							return result;
						}

						if (!result.Check(FClasifications.RegisterForChanges(OnClasificationDefChanged)))
						{
							return result;
						}

						m_SessionData.Initialize();
						m_Initialized.State = true;
					}
					catch (Exception ex)
					{
						result.Add(ex);
						FApplication.FirmLoggedOn -= FApplication_FirmLoggedOn;
						FApplication.FirmLoggedOff -= FApplication_FirmLoggedOff;
						FLoginService.UserLoggedOn -= FLoginService_UserLoggedOn;
						Symfonia.Common.DAL.DALFRegistration.RegisterEntitiesEvent -= DALFRegistration_RegisterEntitiesEvent;
						FDimensions.UnregisterForChanges(OnDimensionChanged);
						FClasifications.UnregisterForChanges(OnClasificationDefChanged);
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

		/// <summary>
		/// Mirrors Initialize: it runs only when initialized and not busy, detaches the events and
		/// then the change callbacks. If unregistering a callback fails, it returns before clearing
		/// the Initialized flag, so the session still counts as initialized.
		/// </summary>
		internal static IResult Deinitialize()
		{
			CResult result = CResult.New(ResultName("Deinitialize"));
			try
			{
				lock (m_Initialized)
				{
					if (m_Initializing || !m_Initialized)
					{
						return result;
					}
					try
					{
						m_Initializing = true;

						FApplication.FirmLoggedOn -= FApplication_FirmLoggedOn;
						FApplication.FirmLoggedOff -= FApplication_FirmLoggedOff;
						FLoginService.UserLoggedOn -= FLoginService_UserLoggedOn;
						Symfonia.Common.DAL.DALFRegistration.RegisterEntitiesEvent -= DALFRegistration_RegisterEntitiesEvent;

						if (!result.Check(FDimensions.UnregisterForChanges(OnDimensionChanged)))
						{
							return result;
						}

						if (!result.Check(FClasifications.UnregisterForChanges(OnClasificationDefChanged)))
						{
							return result;
						}

						m_SessionData.Deinitialize();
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

		/// <summary>
		/// Registers the entities of a freshly built KDFDataSet with the data layer each time the
		/// registration event fires; attributes are moved to extended properties first, as
		/// elsewhere in this class before a KDFDataSet table is used.
		/// </summary>
		private static IResult DALFRegistration_RegisterEntitiesEvent(Symfonia.Common.DAL.DALFRegistration.RegisterEntitiesEventArgs e)
		{
			CResult result = CResult.New(ResultName("DALFRegistration_RegisterEntitiesEvent"));

			KDFDataSet mainDataSet = new KDFDataSet();
			Symfonia.Common.DAL.DALMaker.MoveAttrs2ExtendedProp(mainDataSet);

			result.Check(Symfonia.Common.DAL.DALFRegistration.RegisterEntitiesDefault(mainDataSet, false));

			return result;
		}

		/// <summary>
		/// Only re-enters Initialize; during Initialize itself that call returns at once.
		/// </summary>
		private static IResult FApplication_FirmLoggedOn(object sender, EventArgs args)
		{
			CResult result = CResult.New(ResultName("FApplication_FirmLoggedOn"));
			result.Check(Initialize());
			return result;
		}
		/// <summary>
		/// Does nothing but return an empty result; the session state is not touched on firm
		/// logoff.
		/// </summary>
		private static IResult FApplication_FirmLoggedOff(object sender, EventArgs args)
		{
			CResult result = CResult.New(ResultName("FApplication_FirmLoggedOff"));
			return result;
		}
		/// <summary>
		/// After Initialize, the RCP records are found or created only when VerifyKDFDatabase
		/// succeeds; a failed verification is not added to the result, so the handler still reports
		/// success.
		/// </summary>
		private static IResult FLoginService_UserLoggedOn(object sender, EventArgs args)
		{
			CResult result = CResult.New(ResultName("FLoginService_UserLoggedOn"));
			if (!result.Check(Initialize()))
			{
				return result;
			}

			if (FKDFAppServices.VerifyKDFDatabase().Success)
			{
				result.Check(CreateClassifications());
			}

			return result;
		}
		public static string ServiceName
		{
			get { return typeof(FKDFAppClassifications).Name; }
		}

		/// <summary>
		/// Prefixes a method name with the class name, e.g. "Initialize" gives
		/// "FKDFAppClassifications.Initialize".
		/// </summary>
		private static string ResultName(string name)
		{
			return ServiceName + "." + name;
		}

		/// <summary>
		/// Change callback for dimensions: only deletions are checked, and a deletion is cancelled
		/// when IsDimensionUsedInKDF reports the dimension in use. The finally block also cancels
		/// on any failure, with the result text as message, so an error never lets the change
		/// through silently.
		/// </summary>
		private static void OnDimensionChanged(IIdentifier dimension, DataChangeType changeType, out string resultMessage, ref bool cancel)
		{
			CResult result = SCTParamsValidator.Validate(ResultName("OnDimensionChanged"));

			cancel = false;
			resultMessage = null;

			try
			{
				if (!result)
				{
					return;
				}

				if (changeType == DataChangeType.dctDelete)
				{
					bool used = false;
					if (!result.Check(IsDimensionUsedInKDF(dimension, out used)))
					{
						return;
					}
					if (used)
					{
						cancel = true;
						resultMessage = KDFAppClassificationsResources.DimensionIsUsedInKDF;
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			finally
			{
				if (!result)
				{
					cancel = true;
					resultMessage = result.ToString();
				}
			}
		}

		/// <summary>
		/// Reports whether a dimension is in use by running the stored procedure
		/// sp_ReadParamsUsingRCPDimension with the dimension's integer id; used becomes true when
		/// the first result set has at least one row. Identifiers without a positive IntId fail
		/// validation, and used stays false on every failure.
		/// </summary>
		public static IResult IsDimensionUsedInKDF(IIdentifier dimension, out bool used)
		{
			CResult result = SCTParamsValidator.Validate(ResultName("IsDimensionUsedInKDF"),
				new CParamValidator("dimension", dimension, dimension != null && dimension.IntId > 0));
			used = false;
			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				CDALRequest rq = new CDALRequest("sp_ReadParamsUsingRCPDimension", new DataTable("SCTReservedAnyEntity"),
					null, null, null,
					new DALParameter[] {
						new DALParameter("Dimension", DbType.Int32, dimension.IntId, ParameterDirection.Input),
					}, ResultSetModifiers.ReturnsOneResultSetV);
				// Parameters are passed only through the explicit DALParameter array, not created
				// from the placeholder table's columns.
				rq.CreateParametersForColumns = false;
				IDALResult dalres = DALFExec.ExecuteCmd(rq);
				if (!result.Check(dalres))
				{
					return result;
				}

				// Only the existence of a first row is checked; the reader is disposed right
				// after.
				using (dalres.DataReader)
				{
					if (dalres.DataReader.Read())
					{
						used = true;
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
		/// Change callback for classification definitions: it acts only on the RCP definition. It
		/// loads the stored version and, for each stored dimension missing from the incoming
		/// definition's Dimensions, asks IsDimensionUsedInKDF. For example, stored dimensions
		/// {Employee, Minutes, A} against incoming {Employee, Minutes} checks only A; if A is in
		/// use, the change is cancelled with a message naming A, at the first such dimension.
		/// </summary>
		private static void OnClasificationDefChanged(IClasificationDef clasificationDef, out string resultMessage, ref bool cancel)
		{
			CResult result = SCTParamsValidator.Validate(ResultName("OnClasificationDefChanged"),
				new CParamValidator("clasificationDef", clasificationDef, clasificationDef != null && clasificationDef.Id != null));

			cancel = false;
			resultMessage = null;

			try
			{
				if (!result)
				{
					return;
				}

				if (clasificationDef.Id.GuidId != Guid_ClassificationDef_ZapisRCP)
				{
					return;
				}

				IClasificationDef icd;
				if (!result.Check(FClasifications.GetClasificationDef(clasificationDef.Id, out icd)))
				{
					return;
				}

				// No stored definition means nothing is being removed, so the change is allowed.
				if (icd == null)
				{
					return;
				}

				foreach (IExtDimension edim in icd.ExtDimensions)
				{
					if (!clasificationDef.Dimensions.Contains(edim.Id))
					{
						bool used = false;
						if (!result.Check(IsDimensionUsedInKDF(edim.Id, out used)))
						{
							return;
						}
						if (used)
						{
							cancel = true;
							resultMessage = SCTUtility.FormatString(KDFAppClassificationsResources.DimensionIsUsedInKDF1, edim.Name);
							return;
						}
					}
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}
			finally
			{
				if (!result)
				{
					cancel = true;
					resultMessage = result.ToString();
				}
			}
		}
		public static IIdentifier Id_ClassificationDef_ZapisRCP
		{
			get
			{
				return m_SessionData.Id_ClassificationDef_ZapisRCP;
			}
			private set
			{
				m_SessionData.Id_ClassificationDef_ZapisRCP = value;
			}
		}
		public static IIdentifier Id_Classification_ZapisRCP
		{
			get
			{
				return m_SessionData.Id_Classification_ZapisRCP;
			}
			private set
			{
				m_SessionData.Id_Classification_ZapisRCP = value;
			}
		}
		/// <summary>
		/// Removes the RCP classification definition when it exists, passing true to
		/// RemoveClasificationDef, and then removes both dimensions only when removeDimensions is
		/// set; it stops at the first failed step.
		/// </summary>
		private static IResult RemoveClassifications(bool removeDimensions)
		{
			CResult result = CResult.New(ResultName("RemoveClassifications"));

			try
			{
				IClasificationDef icd;
				if (!result.Check(FClasifications.GetClasificationDef(new CIdentifier(Guid_ClassificationDef_ZapisRCP), out icd)))
				{
					return result;
				}

				if (icd != null)
				{
					if (!result.Check(FClasifications.RemoveClasificationDef(icd.Id, true)))
					{
						return result;
					}
				}

				if (removeDimensions)
				{
					if (!result.Check(RemoveDimensions()))
					{
						return result;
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
		/// Finds or creates the definition and the classification and stores both ids in session
		/// data. The dimensions are created first, outside the transaction scope, because the
		/// definition is built from their stored ids. Inside the scope, Complete is reached only
		/// when every step succeeded; any early return leaves the scope without it.
		/// </summary>
		private static IResult CreateClassifications()
		{
			CResult result = CResult.New(ResultName("CreateClassifications"));

			if (!result.Check(CreateDimensions()))
			{
				return result;
			}

			try
			{
				using (TransScope scope = new TransScope())
				{
					IIdentifier idCurrentUser;
					if (!result.Check(FLoginService.GetCurrentUserId(out idCurrentUser)))
					{
						return result;
					}

					IClasificationDef icd;
					if (!result.Check(FClasifications.GetClasificationDef(new CIdentifier(Guid_ClassificationDef_ZapisRCP), out icd)))
					{
						return result;
					}

					if (icd == null)
					{
						// New definitions get Employee at DimOrder 0 and Minutes at DimOrder 1,
						// taken from the list position before each add.
						List<IIdentifier> icols = new List<IIdentifier>();
						icols.Add(Id_Dimension_Employee);
						icols.Add(Id_Dimension_Minutes);
						List<IExtDimension> dims = new List<IExtDimension>();
						foreach (IIdentifier id in icols)
						{
							IDimension dim = null;
							// Both a failed lookup and a missing dimension throw; the catch below
							// turns the exception into a failed result.
							if (FDimensions.GetDimension(id, out dim).Error)
							{
								throw new KDFAppClassificationsException("Nie odnaleziono definicji wymiaru: {0}", id);
							}
							if (dim == null)
							{
								throw new KDFAppClassificationsException("Nie odnaleziono definicji wymiaru: {0}", id);
							}

							CExtDimension cd = new CExtDimension(dim);
							cd.DimOrder = dims.Count;
							dims.Add(cd);
						}

						icd = new CClasificationDef(new CIdentifier(Guid_ClassificationDef_ZapisRCP),
							Name_ClassificationDef_ZapisRCP, Name_ClassificationDef_ZapisRCP,
							Name_App, Name_App, idCurrentUser.GuidId, dims);

						if (!result.Check(FClasifications.SaveClasificationDef(icd)))
						{
							return result;
						}
					}

					// Set even when the definition already existed, so the session id is valid on
					// both paths.
					Id_ClassificationDef_ZapisRCP = icd.Id;

					IClasification icl;
					if (!result.Check(FClasifications.GetClasification(new CIdentifier(Guid_Classification_ZapisRCP), out icl)))
					{
						return result;
					}

					if (icl == null)
					{
						// The classification is created against the RCP table: its name is passed
						// for both table arguments of AddClasification.
						KDFDataSet.RCPDataTable mdTable = new KDFDataSet.RCPDataTable();
						IIdentifier idCln = null;
						if (!result.Check(FClasifications.AddClasification(icd.Id, Guid_Classification_ZapisRCP,
							Name_Classification_ZapisRCP, Name_Classification_ZapisRCP, mdTable.TableName, mdTable.TableName, false, out idCln)))
						{
							return result;
						}
						Id_Classification_ZapisRCP = idCln;
					}
					else
					{
						Id_Classification_ZapisRCP = icl.Id;
					}

					scope.Complete();
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}
		public static IIdentifier Id_Dimension_Employee
		{
			get
			{
				return m_SessionData.Id_Dimension_Employee;
			}
			private set
			{
				m_SessionData.Id_Dimension_Employee = value;
			}
		}
		public static IIdentifier Id_Dimension_Minutes
		{
			get
			{
				return m_SessionData.Id_Dimension_Minutes;
			}
			private set
			{
				m_SessionData.Id_Dimension_Minutes = value;
			}
		}
		/// <summary>
		/// Removes the Employee dimension and then the Minutes dimension by Guid, stopping at the
		/// first failure.
		/// </summary>
		private static IResult RemoveDimensions()
		{
			CResult result = CResult.New(ResultName("RemoveDimensions"));

			try
			{
				if (!result.Check(Symfonia.Common.StructTree.Struct.FDimensions.RemoveDimension(new CIdentifier(Guid_Dimension_Employee))))
				{
					return result;
				}

				if (!result.Check(Symfonia.Common.StructTree.Struct.FDimensions.RemoveDimension(new CIdentifier(Guid_Dimension_Minutes))))
				{
					return result;
				}
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Looks each dimension up by its Guid and creates it with the same Guid when absent:
		/// Employee holds Guid values and Minutes holds int values, both of type
		/// dotApplicationData. The resolved id is stored in session data in both cases. Because of
		/// that type, GetClassificationVisibleDimensions leaves these dimensions out.
		/// </summary>
		private static IResult CreateDimensions()
		{
			CResult result = CResult.New(ResultName("CreateDimensions"));

			try
			{
				IIdentifier idDim;
				if (!result.Check(FDimensions.GetDimensionByGuid(Guid_Dimension_Employee, out idDim)))
				{
					return result;
				}

				if (CIdentifier.IsNullOrEmpty(idDim))
				{
					CDimension cd1 = new CDimension();
					cd1.DimCLRType = typeof(Guid);
					cd1.ElementKind = null;
					cd1.Id = new CIdentifier(Guid_Dimension_Employee);
					cd1.Name = Name_Dimension_Employee;
					cd1.Symbol = Name_Dimension_Employee;
					cd1.DimType = CDimensionType.Get(DimensionTypes.dotApplicationData);
					if (!result.Check(FDimensions.Save(cd1)))
					{
						return result;
					}
					idDim = cd1.Id;
				}
				Id_Dimension_Employee = idDim;

				if (!result.Check(FDimensions.GetDimensionByGuid(Guid_Dimension_Minutes, out idDim)))
				{
					return result;
				}

				if (CIdentifier.IsNullOrEmpty(idDim))
				{
					CDimension cd1 = new CDimension();
					cd1.DimCLRType = typeof(int);
					cd1.ElementKind = null;
					cd1.Id = new CIdentifier(Guid_Dimension_Minutes);
					cd1.Name = Name_Dimension_Minutes;
					cd1.Symbol = Name_Dimension_Minutes;
					cd1.DimType = CDimensionType.Get(DimensionTypes.dotApplicationData);
					if (!result.Check(FDimensions.Save(cd1)))
					{
						return result;
					}
					idDim = cd1.Id;
				}
				Id_Dimension_Minutes = idDim;
			}
			catch (Exception ex)
			{
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Turns a dimension value into text. The standard method uses ToString and keeps null for
		/// a null value. Every other method needs an element: objVal is used when it already is an
		/// IElement, and a Guid is resolved through FElements. Any other value yields a null string
		/// with a successful result.
		/// </summary>
		public static IResult GetValueAsString(object objVal,
			EValueToStringConversionMethod conversion, string attribName,
			out string strVal)
		{
			CResult result = SCTParamsValidator.Validate("GetValueAsString");
			strVal = null;

			try
			{
				if (conversion == EValueToStringConversionMethod.standard)
				{
					if (objVal != null)
					{
						strVal = objVal.ToString();
					}
				}
				else
				{
					IElement elem = objVal as IElement;
					if (elem == null)
					{
						if (objVal is Guid)
						{
							if (!result.Check(FElements.GetElementByGuid((Guid)objVal, out elem)))
							{
								return result;
							}
						}
					}

					if (elem == null)
					{
						return result;
					}

					switch (conversion)
					{
						case EValueToStringConversionMethod.elemTitle:
							strVal = elem.Title;
							break;

						case EValueToStringConversionMethod.elemShortcut:
							strVal = elem.Shortcut;
							break;

						case EValueToStringConversionMethod.elemPosition:
							strVal = elem.Position.ToString();
							break;

						case EValueToStringConversionMethod.elemPositionOrGuid:
							// Negative positions fall back to the element's Guid; e.g. position 3
							// gives "3", position -1 gives the Guid text.
							if (elem.Position >= 0)
							{
								strVal = elem.Position.ToString();
							}
							else
							{
								strVal = elem.Id.GuidId.ToString();
							}
							break;

						case EValueToStringConversionMethod.elemAttributeValue:
							// Uses the first attribute whose name matches; when its value is null,
							// strVal stays null. The inner break leaves only the foreach, and the
							// break after it ends the case.
							foreach (IExAttribute ia in elem.ExtendedAttributes)
							{
								if (ia.Name == attribName)
								{
									if (ia.Value == null)
									{
										break;
									}
									strVal = ia.Value.ToString();
									break;
								}
							}
							break;

						case EValueToStringConversionMethod.elemAttributeTitle:
							foreach (IExAttribute ia in elem.ExtendedAttributes)
							{
								if (ia.Name == attribName)
								{
									strVal = ia.Title;
									break;
								}
							}
							break;
					}
				}
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Picks the conversion method from the dimension and converts with it; no attribute name
		/// is passed, so this overload covers the methods that need none.
		/// </summary>
		public static IResult GetDimensionValueAsString(object objVal, IExtDimension dim, out string strVal)
		{
			CResult result = SCTParamsValidator.Validate("GetDimensionValueAsString",
				new CParamValidator("dim", dim, null));
			strVal = null;

			try
			{
				EValueToStringConversionMethod method;
				if (!result.Check(GetDimensionValueAsStringConversionMethod(dim, out method)))
				{
					return result;
				}
				if (!result.Check(GetValueAsString(objVal, method, null, out strVal)))
				{
					return result;
				}
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Chooses elemTitle only for a dimension with an element kind whose type is
		/// dotApplication; every other dimension, including ones with an element kind of another
		/// type, keeps standard.
		/// </summary>
		public static IResult GetDimensionValueAsStringConversionMethod(IExtDimension dim, out EValueToStringConversionMethod method)
		{
			CResult result = SCTParamsValidator.Validate("GetDimensionValueAsString",
				new CParamValidator("dim", dim, null));
			method = EValueToStringConversionMethod.standard;

			try
			{
				if (!CIdentifier.IsNullOrEmpty(dim.ElementKind))
				{
					if (dim.DimType.DimType == DimensionTypes.dotApplication)
					{
						method = EValueToStringConversionMethod.elemTitle;
					}
				}
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Requires a dimension with an element kind, reads only active elements of that kind and
		/// copies them into a new list; the enumerable is disposed once copied. elems stays null on
		/// any failure before the copy.
		/// </summary>
		public static IResult GetAllElementsForDimension(IDimension dim, out List<IElement> elems)
		{
			CResult result = SCTParamsValidator.Validate("GetAllElementsForDimension",
				new CParamValidator("dim", dim, dim != null && !CIdentifier.IsNullOrEmpty(dim.ElementKind)));
			elems = null;

			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				FilterOptions fos = new FilterOptions();
				fos.Active = true;
				DREnumerable<CElement> ie;
				if (!result.Check(FElements.GetElements(out ie, dim.ElementKind, null, null, null, -1, fos)))
				{
					return result;
				}

				using (ie)
				{
					elems = new List<IElement>();
					foreach (CElement ce in ie)
					{
						elems.Add(ce);
					}
				}
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Filters a definition's dimensions to those shown to users: inactive dimensions are
		/// dropped, and so is any dimension that is a CDimension of type dotApplicationData, such
		/// as the two created by CreateDimensions. The order of the input collection is kept.
		/// </summary>
		public static IResult GetClassificationVisibleDimensions(ICollection<IExtDimension> dimsIn, out List<IExtDimension> dimsOut)
		{
			CResult result = SCTParamsValidator.Validate("GetClassificationVisibleDimensions",
				new CParamValidator("dimsIn", dimsIn, null));
			dimsOut = null;

			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				dimsOut = new List<IExtDimension>();
				foreach (IExtDimension ied in dimsIn)
				{
					if (ied.DimActive == false)
					{
						continue;
					}
					CDimension dim = ied as CDimension;
					if (dim != null)
					{
						if (dim.DimType.DimType == DimensionTypes.dotApplicationData)
						{
							continue;
						}
					}

					dimsOut.Add(ied);
				}
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Reads the definition through the session id stored by CreateClassifications and returns
		/// its visible dimensions.
		/// </summary>
		public static IResult GetRCPClassificationVisibleDimensions(out List<IExtDimension> dims)
		{
			CResult result = SCTParamsValidator.Validate("GetRCPClassificationVisibleDimensions");
			dims = null;

			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				IClasificationDef icd;
				if (!result.Check(FClasifications.GetClasificationDef(Id_ClassificationDef_ZapisRCP, out icd)))
				{
					return result;
				}

				result.Check(GetClassificationVisibleDimensions(icd.ExtDimensions, out dims));
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Returns the RCP classification definition looked up by the session's stored definition
		/// id.
		/// </summary>
		public static IResult GetRCPClassification(out IClasificationDef icd)
		{
			CResult result = SCTParamsValidator.Validate("GetRCPClassification");
			icd = null;

			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				if (!result.Check(FClasifications.GetClasificationDef(Id_ClassificationDef_ZapisRCP, out icd)))
				{
					return result;
				}
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Text version of the value read: gets the raw values for one employee and dimension and
		/// converts each with GetValueAsString. A standard conversion is promoted to elemTitle when
		/// the dimension has an element kind, so element-backed values come out as titles instead
		/// of Guid text.
		/// </summary>
		public static IResult GetRCPClassificationDimensionValues(IIdentifier employeeId, IIdentifier dimId,
				DateTime dateBegin, DateTime dateEnd, EValueToStringConversionMethod conversion, string attribName,
				bool mergeValues,
				out List<string> dimValues)
		{
			CResult result = SCTParamsValidator.Validate("GetRCPClassificationDimensionValues",
				new CParamValidator("employeeId", employeeId, !CIdentifier.IsNullOrEmpty(employeeId)),
				new CParamValidator("dimId", dimId, !CIdentifier.IsNullOrEmpty(dimId)));

			dimValues = null;

			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				IDimension dim;
				if (!result.Check(FDimensions.GetDimension(dimId, out dim)))
				{
					return result;
				}

				List<object> dimObjValues;
				if (!result.Check(GetRCPClassificationDimensionValues(employeeId, dimId, dateBegin, dateEnd, mergeValues,
					out dimObjValues)))
				{
					return result;
				}

				dimValues = new List<string>();
				foreach (object objVal in dimObjValues)
				{
					if (conversion == EValueToStringConversionMethod.standard)
					{
						if (!CIdentifier.IsNullOrEmpty(dim.ElementKind))
						{
							conversion = EValueToStringConversionMethod.elemTitle;
						}
					}
					string strVal;
					if (!result.Check(GetValueAsString(objVal, conversion, attribName, out strVal)))
					{
						return result;
					}
					dimValues.Add(strVal);
				}
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Reads the employee's entries in the date range, optionally merges them first, and
		/// collects the value each entry holds for the given dimension. Entries without a value for
		/// it are skipped, so the list can be shorter than the number of entries read.
		/// </summary>
		public static IResult GetRCPClassificationDimensionValues(IIdentifier employeeId, IIdentifier dimId,
				DateTime dateBegin, DateTime dateEnd, 
				bool mergeValues,
				out List<object> dimValues)
		{
			CResult result = SCTParamsValidator.Validate("GetRCPClassificationDimensionValues",
				new CParamValidator("employeeId", employeeId, !CIdentifier.IsNullOrEmpty(employeeId)),
				new CParamValidator("dimId", dimId, !CIdentifier.IsNullOrEmpty(dimId)));

			dimValues = null;

			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				IDimension dim;
				if (!result.Check(FDimensions.GetDimension(dimId, out dim)))
				{
					return result;
				}

				RCPClassifValuesSet rcpValues;
				if (!result.Check(ReadRCPClassificationValues(employeeId, dateBegin, dateEnd, out rcpValues)))
				{
					return result;
				}

				if (mergeValues)
				{
					if (!result.Check(MergeRCPClassificationValues(rcpValues)))
					{
						return result;
					}
				}

				dimValues = new List<object>();
				foreach (IRCPClassifValues rcpClVal in rcpValues)
				{
					object objVal;
					if (rcpClVal.TryGetValue(dim.Id, out objVal))
					{
						dimValues.Add(objVal);
					}
				}

			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Passes the ids of the definition's visible dimensions, together with the Minutes
		/// dimension id, to the set's MergeByDimensionValues; the set is changed in place.
		/// </summary>
		public static IResult MergeRCPClassificationValues(RCPClassifValuesSet classifValuesSet)
		{
			CResult result = SCTParamsValidator.Validate("MergeRCPClassificationValues", 
				new CParamValidator("classifValuesSet", classifValuesSet, classifValuesSet != null && classifValuesSet.Classification != null && classifValuesSet.Classification.ClasificationDef != null));
			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				List<IExtDimension> dims;
				if (!result.Check(GetClassificationVisibleDimensions(classifValuesSet.Classification.ClasificationDef.ExtDimensions, out dims)))
				{
					return result;
				}

				List<IIdentifier> idDims = new List<IIdentifier>();
				foreach (IExtDimension dim in dims)
				{
					idDims.Add(dim.Id);
				}
				classifValuesSet.MergeByDimensionValues(idDims, Id_Dimension_Minutes);
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Reads a single entry by its RCP identifier, with no employee filter and the full date
		/// range. classifValues is set only when exactly one entry is found; zero or several leave
		/// it null with a successful result.
		/// </summary>
		public static IResult ReadRCPClassificationValues(IIdentifier idRCP, out IRCPClassifValues classifValues)
		{
			CResult result = SCTParamsValidator.Validate("ReadEmployeeScalarClassificationValues",
				new CParamValidator("idRCP", idRCP, !CIdentifier.IsNullOrEmpty(idRCP)));
			classifValues = null;

			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				RCPClassifValuesSet cvs;
				if (!result.Check(ReadRCPClassificationValues(new IIdentifier[0], new IIdentifier[] { idRCP }, DateTime.MinValue, DateTime.MaxValue, out cvs)))
				{
					return result;
				}
				if (cvs.Count == 1)
				{
					classifValues = cvs[0];
				}
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Convenience overload: one employee, no RCP id filter.
		/// </summary>
		public static IResult ReadRCPClassificationValues(IIdentifier employeeId, DateTime dateBegin, DateTime dateEnd, out RCPClassifValuesSet classifValuesSet)
		{
			return ReadRCPClassificationValues(employeeId, null, dateBegin, dateEnd, out classifValuesSet);
		}

		public static IResult ReadRCPClassificationValues(IIdentifier employeeId, ICollection<IIdentifier> idsRCP, 
			DateTime dateBegin, DateTime dateEnd, out RCPClassifValuesSet classifValuesSet)
		{
			return ReadRCPClassificationValues(new IIdentifier[] { employeeId }, idsRCP, dateBegin, dateEnd, out classifValuesSet);
		}

		/// <summary>
		/// Builds one joined query of RCP rows, employee rows and the classification's value table,
		/// then lets the set read it. Conditions are added only where given: an empty or null id
		/// list adds no filter, and DateTime.MinValue or MaxValue leave that side of the range
		/// open.
		/// </summary>
		public static IResult ReadRCPClassificationValues(ICollection<IIdentifier> employeesIds, ICollection<IIdentifier> idsRCP, 
			DateTime dateBegin, DateTime dateEnd, out RCPClassifValuesSet classifValuesSet)
		{
			CResult result = SCTParamsValidator.Validate("ReadRCPClassificationValues");
			classifValuesSet = null;

			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				IClasification icl;
				if (!result.Check(FClasifications.GetClasification(Id_Classification_ZapisRCP, out icl)))
				{
					return result;
				}

				DataTable classTable = FClasifications.GetClasificationTable(Id_Classification_ZapisRCP);

				KDFDataSet.RCPDataTable RCPTable = new KDFDataSet.RCPDataTable();
				Symfonia.Common.DAL.DALMaker.MoveAttrs2ExtendedProp(RCPTable);
				KDFDataSet.VV_PRACOWNICYDataTable pracTable = new KDFDataSet.VV_PRACOWNICYDataTable();
				Symfonia.Common.DAL.DALMaker.MoveAttrs2ExtendedProp(pracTable);
				List<IResultColumn> resCols = CDALRequest.GetResCols(RCPTable, classTable, pracTable);
				foreach (IResultColumn rcol in resCols)
				{
					// Every column is aliased as table name, underscore, column name; the prefix
					// map passed to Read below uses the same table prefixes to find each part.
					rcol.Alias = rcol.Table.TableName + "_" + rcol.Column.ColumnName;
				}

				List<IJoinCriteria> joins = new List<IJoinCriteria>();
				joins.Add(new CJoinCriteria(RCPTable.pracownikColumn, pracTable.idColumn, SSJoinType.jtLeft));
				joins.Add(new CJoinCriteria(RCPTable.GuidColumn, classTable.Columns[FClasifications.ClasificationElementIdColumnName], SSJoinType.jtCross));

				List<ICondition> conds = new List<ICondition>();
				if (employeesIds != null && employeesIds.Count > 0)
				{
					List<int> ints = new List<int>();
					List<Guid> guids = new List<Guid>();
					foreach (var id in employeesIds)
					{
						// Identifiers whose Kind includes the undefined flag go to the integer
						// list and the rest to the Guid list. Integer ids take precedence: the
						// Guid condition is added only when no integer id was collected.
						if ((id.Kind & IdentifierKind.undefined) == IdentifierKind.undefined)
						{
							ints.Add(id.IntId);
						}
						else
						{
							guids.Add(id.GuidId);
						}
					}

					if (ints.Count > 0)
					{
						conds.Add(new CCondition(pracTable.idColumn, SSOperationType.otIn, ints));
					}
					else if (guids.Count > 0)
					{
						conds.Add(new CCondition(pracTable.guidColumn, SSOperationType.otIn, guids));
					}
				}

				// Both bounds are strict: with dateBegin 2 May and dateEnd 5 May only entries
				// dated after 2 May and before 5 May are returned.
				if (dateBegin > DateTime.MinValue)
				{
					conds.Add(new CCondition(RCPTable.dataColumn, SSOperationType.otGreater, dateBegin));
				}
				if (dateEnd < DateTime.MaxValue)
				{
					conds.Add(new CCondition(RCPTable.dataColumn, SSOperationType.otLess, dateEnd));
				}

				if (idsRCP != null && idsRCP.Count > 0)
				{
					List<int> ints = new List<int>();
					List<Guid> guids = new List<Guid>();
					foreach (var id in idsRCP)
					{
						// Here only a Kind of exactly guid goes to the Guid list; any other kind
						// is matched by IntId. As above, integer ids take precedence over Guids.
						if (id.Kind == IdentifierKind.guid)
						{
							guids.Add(id.GuidId);
						}
						else
						{
							ints.Add(id.IntId);
						}
					}

					if (ints.Count > 0)
					{
						conds.Add(new CCondition(RCPTable.idColumn, SSOperationType.otIn, ints));
					}
					else if (guids.Count > 0)
					{
						conds.Add(new CCondition(RCPTable.GuidColumn, SSOperationType.otIn, guids));
					}
				}
				
				IDALResult dalres = DALFExec.ExecuteCmd(new CDALRequest(null, null, resCols, joins, conds, null, null, null, ResultSetModifiers.ReturnsOneResultSetV));
				if (!result.Check(dalres))
				{
					return result;
				}

				// The set is created only after the query succeeded, so classifValuesSet stays
				// null on any earlier failure.
				classifValuesSet = new RCPClassifValuesSet(icl);
				DALDataReader dataReader = dalres.DataReader;
				Dictionary<string, string> pars = new Dictionary<string, string>();
				pars[KDFEmployee.ColumnsPrefixKey] = pracTable.TableName + "_";
				pars[CClassifValues.ColumnsPrefixKey] = classTable.TableName + "_";
				pars[CKDFRcpEntry.ColumnsPrefixKey] = RCPTable.TableName + "_";

				using (dataReader)
				{
					classifValuesSet.Read(dataReader, pars);
				}
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Queries the RCP table for one employee, by integer id, with strict date bounds on both
		/// sides. Unlike ReadRCPClassificationValues, both bounds are always applied, even at
		/// MinValue or MaxValue. dtRCP is created before the query runs, so it is handed out
		/// non-null even when the query fails.
		/// </summary>
		public static IResult ReadRCPRecords(IIdentifier employeeId, DateTime dateBegin, DateTime dateEnd, 
			out KDFDataSet.RCPDataTable dtRCP)
		{
			CResult result = SCTParamsValidator.Validate("ReadRCPRecords",
				new CParamValidator("employeeId", employeeId, !CIdentifier.IsNullOrEmpty(employeeId) && employeeId.IntId >= 0));
			dtRCP = null;

			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				dtRCP = new KDFDataSet.RCPDataTable();
				Symfonia.Common.DAL.DALMaker.MoveAttrs2ExtendedProp(dtRCP);

				List<ICondition> conds = new List<ICondition>();
				conds.Add(new CCondition(dtRCP.pracownikColumn, employeeId.IntId));
				conds.Add(new CCondition(dtRCP.dataColumn, SSOperationType.otGreater, dateBegin));
				conds.Add(new CCondition(dtRCP.dataColumn, SSOperationType.otLess, dateEnd));

				IDALResult dalres = DALFExec.ExecuteCmd(new CDALRequest(dtRCP, conds.ToArray()));
				if (!result.Check(dalres))
				{
					return result;
				}
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Loads the RCP row named by idRCP, joined with its employee, and expects exactly one row
		/// in the LastJoinRead table; any other count fails with a MissingRCPRecord message. From
		/// that row it fills the Employee dimension with the employee Guid and Minutes with the
		/// difference of the two time columns (e.g. 540 and 480 give 60), then saves the values
		/// through SaveClassificationValues.
		/// </summary>
		public static IResult SaveRCPClassificationValues(IIdentifier idRCP, IClassifValues classifValues)
		{
			CResult result = SCTParamsValidator.Validate("SaveRCPClassificationValues", 
				new CParamValidator("idRCP", idRCP, !CIdentifier.IsNullOrEmpty(idRCP)),
				new CParamValidator("classifValues", classifValues, null));

			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				KDFDataSet mDataSet = new KDFDataSet();
				Symfonia.Common.DAL.DALMaker.MoveAttrs2ExtendedProp(mDataSet);

				KDFDataSet.RCPDataTable dtRCP = mDataSet.RCP;
				KDFDataSet.VV_PRACOWNICYDataTable pracTable = mDataSet.VV_PRACOWNICY;

				List<IResultColumn> resCols = CDALRequest.GetResCols(dtRCP, pracTable);
				foreach (IResultColumn rcol in resCols)
				{
					rcol.Alias = rcol.Table.TableName + "_" + rcol.Column.ColumnName;
				}

				List<IJoinCriteria> joins = new List<IJoinCriteria>();
				joins.Add(new CJoinCriteria(dtRCP.pracownikColumn, pracTable.idpracownikaColumn, SSJoinType.jtLeft));

				List<ICondition> conds = new List<ICondition>();
				// The condition matches the RCP row by integer id or by Guid, using the id and
				// Guid columns passed to MakeIdentifierCondition.
				conds.Add(DALMaker.MakeIdentifierCondition(idRCP, dtRCP.idColumn, dtRCP.GuidColumn));

				IDALResult dalres = DALFExec.ExecuteCmd(new CDALRequest(null, null, resCols, joins, conds));
				if (!result.Check(dalres))
				{
					return result;
				}
				DataTable dt = dalres.ResultDataSet.Tables["LastJoinRead"];
				if (dt.Rows.Count != 1)
				{
					string msg = SCTUtility.FormatString(
						KDFAppClassificationsResources.MissingRCPRecord, idRCP);
					result.AddInfo(msg);
					result.Add(new KDFAppClassificationsException(msg));
					return result;
				}

				DataRow drJoinRead = dt.Rows[0];
				classifValues[Id_Dimension_Employee] = drJoinRead[pracTable.TableName + "_" + pracTable.guidColumn.ColumnName];
				int minutes = (int)drJoinRead[dtRCP.TableName + "_" + dtRCP.wy_czasColumn.ColumnName] - (int)drJoinRead[dtRCP.TableName + "_" + dtRCP.we_czasColumn.ColumnName];
				classifValues[Id_Dimension_Minutes] = minutes;
				// An identifier of undefined kind gets the row's Guid before the save, because
				// SaveClassificationValues requires its element id to combine the undefined and
				// guid kinds.
				if (idRCP.Kind == IdentifierKind.undefined)
				{
					idRCP.GuidId = (Guid)drJoinRead[dtRCP.TableName + "_" + dtRCP.GuidColumn.ColumnName];
				}

				result.Check(SaveClassificationValues(Id_Classification_ZapisRCP, idRCP, classifValues));
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}

			return result;
		}

		/// <summary>
		/// Writes an RCP record and its classification values in one transaction scope according to
		/// DataState. Deleted removes the classification element before deleting the record.
		/// Inserted or Modified writes the record first, then fills Employee and Minutes and saves
		/// the values under the record's identifier. With none of these flags it returns without
		/// Complete and leaves DataState unchanged.
		/// </summary>
		public static IResult SaveRCPRecordWithClassifValues(IRCPClassifValues rcpcv)
		{
			// The employee must carry a non-empty Guid because it becomes the Employee dimension
			// value; a record marked Deleted must also have an identifier.
			CResult result = SCTParamsValidator.Validate("SaveRCPRecordWithClassifValues",
				new CParamValidator("rcpcv.RCP.Employee", rcpcv,
					rcpcv != null && rcpcv.RCP != null && rcpcv.RCP.Employee != null 
					&& rcpcv.RCP.Employee.Identifier != null 
					&& rcpcv.RCP.Employee.Identifier.GuidId != Guid.Empty),
				new CParamValidator("rcpcv.RCP.Identifier", rcpcv,
					rcpcv != null && rcpcv.RCP != null 
					&& ((rcpcv.DataState & DataState.Deleted) != DataState.Deleted || !CIdentifier.IsNullOrEmpty(rcpcv.RCP.Identifier))));

			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			try
			{
				using (TransScope scope = new TransScope())
				{
					if ((rcpcv.DataState & DataState.Deleted) == DataState.Deleted)
					{
						if (!result.Check(FClasifications.RemoveElement(rcpcv.Classification.Id, rcpcv.RCP.Identifier)))
						{
							return result;
						}
						if (!result.Check(rcpcv.RCP.Delete()))
						{
							return result;
						}
					}
					else
					{
						if ((rcpcv.DataState & DataState.Inserted) == DataState.Inserted)
						{
							if (!result.Check(rcpcv.RCP.Insert()))
							{
								return result;
							}
						}
						else if ((rcpcv.DataState & DataState.Modified) == DataState.Modified)
						{
							if (!result.Check(rcpcv.RCP.Update()))
							{
								return result;
							}
						}
						else
						{
							return result;
						}

						rcpcv[Id_Dimension_Employee] = rcpcv.RCP.Employee.Identifier.GuidId;
						// Minutes are the whole minutes between Entry and Exit, with the fraction
						// dropped by the int cast: 08:00 to 16:30 gives 510.
						int minutes = (int)(rcpcv.RCP.Exit - rcpcv.RCP.Entry).TotalMinutes;
						rcpcv[Id_Dimension_Minutes] = minutes;
						if (!result.Check(SaveClassificationValues(Id_Classification_ZapisRCP, rcpcv.RCP.Identifier, rcpcv)))
						{
							return result;
						}
					}

					scope.Complete();

					// Reset only after Complete, so a failed save keeps the pending state for
					// another attempt.
					rcpcv.DataState = DataState.NoChange;
				}
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
				return result;
			}

			return result;
		}

		/// <summary>
		/// Upserts one element of a classification: the values are copied into a new dictionary,
		/// and the element is modified when HasElement finds it and added otherwise. The element id
		/// must have a Kind equal to undefined combined with guid. The finally block adds the
		/// counters to the result in every case, so a failed call reports 0 added and 0 updated,
		/// and each counter is never more than 1.
		/// </summary>
		public static IResult SaveClassificationValues(IIdentifier classificationId, IIdentifier elementId, IClassifValues classifValues)
		{
			CResult result = SCTParamsValidator.Validate("SaveClassificationValues",
				new CParamValidator("classificationId", classificationId, !CIdentifier.IsNullOrEmpty(classificationId)),
				new CParamValidator("elementId", elementId, elementId.Kind == (IdentifierKind.undefined | IdentifierKind.guid)),
				new CParamValidator("classifValues", classifValues, null));
			if (!result)
			{
				return result;
			}

			if (!result.Check(Initialize()))
			{
				return result;
			}

			int valuesAdded = 0, valuesUpdated = 0;
			try
			{
				IClasification icl;
				if (!result.Check(FClasifications.GetClasification(classificationId, out icl)))
				{
					return result;
				}
				if (icl == null)
				{
					throw new KDFAppClassificationsException("Brak klasyfikacji '{0}'", classificationId);
				}
				if (icl.ClasificationDef == null)
				{
					throw new KDFAppClassificationsException("Brak definicji klasyfikacji '{0}'", icl.Name);
				}

				Dictionary<IIdentifier, object> cvn = new Dictionary<IIdentifier, object>(classifValues);

				bool exists;
				if (!result.Check(FClasifications.HasElement(classificationId, elementId, out exists)))
				{
					return result;
				}
				if (exists)
				{
					if (!result.Check(FClasifications.ModifyElement(classificationId, elementId, cvn)))
					{
						return result;
					}
					valuesUpdated += 1;
				}
				else
				{
					if (!result.Check(FClasifications.AddElement(classificationId, elementId, cvn)))
					{
						return result;
					}
					valuesAdded += 1;
				}
			}
			catch (Exception ex)
			{
				result.AddInfo(ex.Message);
				result.Add(ex);
			}
			finally
			{
				result.Add(_ValuesAdded, valuesAdded);
				result.Add(_ValuesUpdated, valuesUpdated);
				result.Add(_ValuesDeleted, 0);
			}
			return result;
		}
	}
}
