/*
 * Static helpers that plausibility checks use to test links between configuration values: an
 * origin value that is active requires a usable value at a destination path. In the indexed forms
 * the destination path is built from the origin value itself. Each helper reads values from the
 * Configuration by path, treats a non-null getter return as a failed read, and adds
 * UndefinedRelation, InvalidRelation or NotSupportedIssue entries to the Report instead of
 * throwing. The direct and indexed reference methods return whether the origin was active; the
 * payload, connection and RSSI helpers only add to the report.
 */
using System;
using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	/// <summary>
	/// Support for relations between blocks
	/// </summary>
	static class BlockRelation
	{
		// Relation management
		public static RelationCountHelper AtLeast(Report report, int required, int total)
		{
			// The helper receives total minus required, e.g. required 2 of total 5 gives 3; a
			// required count above total gives a negative number.
			return new RelationCountHelper(report, total - required);
		}

		// Reference Configuration
		public static bool ReferenceActive(Configuration configuration, string path)
		{
			// Treats 0 as the inactive value.
			return ReferenceActive(configuration, path, 0);
		}

		public static bool ReferenceActive(Configuration configuration, string path, uint inactiveValue)
		{
			uint value;
			// The getter's status is not checked; only the out value is compared.
			configuration.GetUInt(path, out value);
			return value!=inactiveValue;
		}

		/// <summary>
		/// The destination is checked only when the origin differs from originValue. It is reported
		/// when its binary cannot be read or still matches the destinationValue pattern, where null
		/// bytes act as wildcards.
		/// </summary>
		public static bool DirectReference(Configuration configuration, Report report, Classification classification, string originPath, string destinationPath, int originValue, byte?[] destinationValue)
		{
			int value;
			configuration.GetInt32(originPath, out value);
			if (value!=originValue)
			{
				byte[] toCheck;
				// Because of short-circuiting, EqualsBinary runs only after a successful read.
				if (configuration.GetBinary(destinationPath, out toCheck)!=null
				 || EqualsBinary(destinationValue, toCheck))
				{
					report.Add(new UndefinedRelation(classification, originPath, destinationPath));
				}
			}
			// The return reflects only whether the origin is active, whether or not an issue was
			// reported.
			return (value!=originValue);
		}

		/// <summary>
		/// An origin other than 0 needs a destination that is set and not 0, as an address.
		/// </summary>
		public static bool DirectReference(Configuration configuration, Report report, Classification classification, string originPath, string destinationPath)
		{
			// The argument 0u binds the uint overload, so the destination is read with GetUInt32.
			return DirectReference(configuration, report, classification, originPath, destinationPath, 0, 0u);
		}

		/// <summary>
		/// Same pattern with ordinal string equality: an active origin is reported when the
		/// destination string cannot be read or equals destinationValue.
		/// </summary>
		public static bool DirectReference(Configuration configuration, Report report, Classification classification, string originPath, string destinationPath, int originValue, string destinationValue)
		{
			int value;
			configuration.GetInt32(originPath, out value);
			if (value!=originValue)
			{
				string toCheck;
				if (configuration.GetString(destinationPath, out toCheck)!=null
				 || destinationValue==toCheck)
				{
					report.Add(new UndefinedRelation(classification, originPath, destinationPath));
				}
			}
			return (value!=originValue);
		}

		/// <summary>
		/// Int32 variant: the destination is read with GetInt32 and compared with destinationValue.
		/// </summary>
		public static bool DirectReference(Configuration configuration, Report report, Classification classification, string originPath, string destinationPath, int originValue, int destinationValue)
		{
			int value;
			configuration.GetInt32(originPath, out value);
			if (value!=originValue)
			{
				int toCheck;
				if (configuration.GetInt32(destinationPath, out toCheck)!=null
				 || destinationValue==toCheck)
				{
					report.Add(new UndefinedRelation(classification, originPath, destinationPath));
				}
			}
			return (value!=originValue);
		}

		/// <summary>
		/// UInt32 variant: the origin is still read as Int32, the destination with GetUInt32.
		/// </summary>
		public static bool DirectReference(Configuration configuration, Report report, Classification classification, string originPath, string destinationPath, int originValue, uint destinationValue)
		{
			int value;
			configuration.GetInt32(originPath, out value);
			if (value!=originValue)
			{
				uint toCheck;
				if (configuration.GetUInt32(destinationPath, out toCheck)!=null
				 || destinationValue==toCheck)
				{
					report.Add(new UndefinedRelation(classification, originPath, destinationPath));
				}
			}
			return (value!=originValue);
		}

		/// <summary>
		/// Here the origin value selects which destination to check. A null originValue makes every
		/// readable origin active. An unreadable origin is reported against the destination path
		/// with "?" in place of the index, because no index is known.
		/// </summary>
		public static bool IndexedReference(Configuration configuration, Report report, Classification classification, string originPath, string destinationPath, int? originValue, params byte?[] destinationValue)
		{
			int value;
			byte[] toCheck;
			if (configuration.GetInt32(originPath, out value)!=null)
			{
				report.Add(new UndefinedRelation(classification, originPath, Block.Path(destinationPath, "?")));
			}
			else 
			{
				if (!originValue.HasValue || (value!=originValue.Value))
				{
					// The destination path is rebuilt from the origin value, so origins 3 and 4
					// check different destinations.
					destinationPath = Block.Path(destinationPath, value);
					if (configuration.GetBinary(destinationPath, out toCheck)!=null
					 || EqualsBinary(destinationValue, toCheck))
					{
						report.Add(new UndefinedRelation(classification, originPath, destinationPath));
					}
				}
			}
			// With a null originValue this is true even when the origin could not be read.
			return !originValue.HasValue || (value!=originValue.Value);
		}

		/// <summary>
		/// Every origin value is active, and the destination it selects must be set and not 0.
		/// </summary>
		public static bool IndexedReference(Configuration configuration, Report report, Classification classification, string originPath, string destinationPath)
		{
			// The literal 0 binds the int overload, so the selected destination is read with
			// GetInt32.
			return IndexedReference(configuration, report, classification, originPath, destinationPath, null, 0);
		}

		/// <summary>
		/// String variant of the indexed check, compared with ordinal equality.
		/// </summary>
		public static bool IndexedReference(Configuration configuration, Report report, Classification classification, string originPath, string destinationPath, int? originValue, string destinationValue)
		{
			int value;
			string toCheck;
			if (configuration.GetInt32(originPath, out value)!=null)
			{
				report.Add(new UndefinedRelation(classification, originPath, Block.Path(destinationPath, "?")));
			}
			else 
			{
				if (!originValue.HasValue || (value!=originValue.Value))
				{
					destinationPath = Block.Path(destinationPath, value);
					if (configuration.GetString(destinationPath, out toCheck)!=null
					 || destinationValue==toCheck)
					{
						report.Add(new UndefinedRelation(classification, originPath, destinationPath));
					}
				}
			}
			return !originValue.HasValue || (value!=originValue.Value);
		}

		/// <summary>
		/// Int32 variant of the indexed check.
		/// </summary>
		public static bool IndexedReference(Configuration configuration, Report report, Classification classification, string originPath, string destinationPath, int? originValue, int destinationValue)
		{
			int value;
			int toCheck;
			if (configuration.GetInt32(originPath, out value)!=null)
			{
				report.Add(new UndefinedRelation(classification, originPath, Block.Path(destinationPath, "?")));
			}
			else 
			{
				if (!originValue.HasValue || (value!=originValue.Value))
				{
					destinationPath = Block.Path(destinationPath, value);
					if (configuration.GetInt32(destinationPath, out toCheck)!=null
					 || destinationValue==toCheck)
					{
						report.Add(new UndefinedRelation(classification, originPath, destinationPath));
					}
				}
			}
			return !originValue.HasValue || (value!=originValue.Value);
		}

		/// <summary>
		/// UInt32 variant; the origin is still read as Int32.
		/// </summary>
		public static bool IndexedReference(Configuration configuration, Report report, Classification classification, string originPath, string destinationPath, int? originValue, uint destinationValue)
		{
			int value;
			uint toCheck;
			if (configuration.GetInt32(originPath, out value)!=null)
			{
				report.Add(new UndefinedRelation(classification, originPath, Block.Path(destinationPath, "?")));
			}
			else 
			{
				if (!originValue.HasValue || (value!=originValue.Value))
				{
					destinationPath = Block.Path(destinationPath, value);
					if (configuration.GetUInt32(destinationPath, out toCheck)!=null
					 || destinationValue==toCheck)
					{
						report.Add(new UndefinedRelation(classification, originPath, destinationPath));
					}
				}
			}
			return !originValue.HasValue || (value!=originValue.Value);
		}

		/// <summary>
		/// Checks that a referenced payload set has usable data. An unreadable payload number is
		/// not reported, even when mandatory is set.
		/// </summary>
		public static void PayloadReference(Configuration configuration, Report report, Classification classification, string payloadPath, bool mandatory)
		{
			int payloadNumer;
			if (configuration.GetInt(payloadPath, out payloadNumer)==null)
			{
				// 0xff means no payload is selected; that case is reported only when mandatory is
				// set.
				if (payloadNumer!=0xff)
				{
					// Validate combination payload and payload data
					byte[] toCheck;
					// The payload number is passed into the Set{0} template to locate that set's
					// Data.
					string toCheckPath=Block.Path("/Configuration/Settings/Feedback/Payload/Set{0}/Data", payloadNumer);
					// Data counts as missing when it cannot be read, is null or empty, or when its
					// first byte is 0xff or 0x00; only the first byte is inspected.
					if (configuration.GetBinary(toCheckPath, out toCheck)!=null
					 || toCheck==null || toCheck.Length==0 || toCheck[0]==0xff || toCheck[0]==0x00 // invalid as is
						)
					{
						report.Add(new UndefinedRelation(classification, payloadPath, string.Empty));
					}
				}
				else 
				if (mandatory)
				{
					report.Add(new UndefinedRelation(classification, payloadPath, string.Empty));
				}
			}
		}

		/// <summary>
		/// The secondary connection is never mandatory; both connections share the same GPRS and
		/// SMS permissions.
		/// </summary>
		public static void ConnectionReference(Configuration configuration, Report report, Classification classification, string primaryConnectionPath, string secondaryConnectionPath, bool allowGprs, bool allowSms, bool primaryMandatory)
		{
			// Validate the reference link of the primary and secondary connection
			ConnectionReference(configuration, report, classification, primaryConnectionPath,   allowGprs, allowSms, primaryMandatory);
			ConnectionReference(configuration, report, classification, secondaryConnectionPath, allowGprs, allowSms, false);
		}

		/// <summary>
		/// Same as the overload above, but with separate GPRS and SMS permissions for the primary
		/// and the secondary connection.
		/// </summary>
		public static void ConnectionReference(Configuration configuration, Report report, Classification classification, string primaryConnectionPath, string secondaryConnectionPath, bool allowPrimaryGprs, bool allowPrimarySms, bool allowSecondaryGprs, bool allowSecondarySms, bool primaryMandatory)
		{
			// Validate the reference link of the primary and secondary connection
			ConnectionReference(configuration, report, classification, primaryConnectionPath,   allowPrimaryGprs,   allowPrimarySms,   primaryMandatory);
			ConnectionReference(configuration, report, classification, secondaryConnectionPath, allowSecondaryGprs, allowSecondarySms, false);
		}

		/// <summary>
		/// Validates one connection reference. An unreadable connection number is not reported;
		/// 0xff means none is selected and is reported only when mandatory is set.
		/// </summary>
		public static void ConnectionReference(Configuration configuration, Report report, Classification classification, string connectionPath, bool allowGprs, bool allowSms, bool mandatory)
		{
			int connectionNumer;
			if (configuration.GetInt(connectionPath, out connectionNumer)==null)
			{
				if (connectionNumer!=0xff)
				{
					// Check dependends
					int type;
					// Types 0 and 1 get their own checks; any other readable type passes without
					// checks.
					if (configuration.GetInt(Configuration.BuildPath("/Configuration/Settings/Connection/Set{0}/Type", connectionNumer), out type)==null)
					{
						if (type==0) // GPRS
						{
							// String fields are reported only when they were read successfully and
							// are empty; an unreadable string is not reported.
							if (allowGprs)
							{
								string value;
								if (configuration.GetString(Configuration.BuildPath("/Configuration/Settings/Connection/Set{0}/GPRS/APN", connectionNumer), out value)==null
								 && value.Length==0)
								{
									report.Add(new UndefinedRelation(classification, connectionPath, "/Configuration/Settings/Connection/Set{0}/GPRS/APN"));
								}
								// The global GSM APN is required for every GPRS connection,
								// whatever the set number.
								if (configuration.GetString("/Configuration/Settings/GSM/GPRS/APN", out value)==null
								 && value.Length==0)
								{
									report.Add(new UndefinedRelation(classification, connectionPath, "/Configuration/Settings/GSM/GPRS/APN"));
								}
								if (configuration.GetString(Configuration.BuildPath("/Configuration/Settings/Connection/Set{0}/GPRS/Host", connectionNumer), out value)==null
								 && value.Length==0)
								{
									report.Add(new UndefinedRelation(classification, connectionPath, "/Configuration/Settings/Connection/Set{0}/GPRS/Host"));
								}
								// The port is held as a string, so both an empty value and "0"
								// count as unset.
								if (configuration.GetString(Configuration.BuildPath("/Configuration/Settings/Connection/Set{0}/GPRS/Port", connectionNumer), out value)==null
								 && (value.Length==0 || value=="0"))
								{
									report.Add(new UndefinedRelation(classification, connectionPath, "/Configuration/Settings/Connection/Set{0}/GPRS/Port"));
								}
							}
							else 
							{
								// A GPRS type where GPRS is not allowed is reported as an invalid
								// relation against the set's Type path.
								report.Add(new InvalidRelation(classification, connectionPath, 
									Configuration.BuildPath("/Configuration/Settings/Connection/Set{0}/Type", connectionNumer)));
							}
						}
						if (type==1) // SMS
						{
							if (allowSms)
							{
								string value;
								if (configuration.GetString(Configuration.BuildPath("/Configuration/Settings/Connection/Set{0}/SMS/Number", connectionNumer), out value)==null
								 && value.Length==0)
								{
									report.Add(new UndefinedRelation(classification, connectionPath, "/Configuration/Settings/Connection/Set{0}/SMS/Number"));
								}
							}
							else 
							{
								// SMS gets the same rejection when SMS is not allowed.
								report.Add(new InvalidRelation(classification, connectionPath, 
									Configuration.BuildPath("/Configuration/Settings/Connection/Set{0}/Type", connectionNumer)));
							}
						}
						// Currently no other checks supported
					}
					else 
					{
						// Reached only when the Type cannot be read; the BLE host and port are
						// then checked, and the port is rejected at 0.
						string value;
						if (configuration.GetString(Configuration.BuildPath("/Configuration/Settings/Connection/Set{0}/BLE/Host", connectionNumer), out value)==null
						 && value.Length==0)
						{
							report.Add(new UndefinedRelation(classification, connectionPath, "/Configuration/Settings/Connection/Set{0}/BLE/Host"));
						}
						ushort blePort;
						if (configuration.GetUInt16(Configuration.BuildPath("/Configuration/Settings/Connection/Set{0}/BLE/Port", connectionNumer), out blePort)==null
						 && blePort==0)
						{
							report.Add(new UndefinedRelation(classification, connectionPath, "/Configuration/Settings/Connection/Set{0}/BLE/Port"));
						}
					}
				}
				else 
				if (mandatory)
				{
					report.Add(new UndefinedRelation(classification, connectionPath, string.Empty));
				}
			}
		}

		public static void RssiReference(Configuration configuration, Report report, Classification classification, string path, int requireCalibration)
		{
			// Wraps the single accepted calibration in an array and passes it to the params
			// overload.
			RssiReference(configuration, report, classification, path, new int[] { requireCalibration });
		}

		/// <summary>
		/// Runs only when the selected calibration can be read and appears in requireCalibration.
		/// The checks form an else-if chain, so at most one issue is reported: for the first
		/// failing value in the order lower dBm, upper dBm, lower mV, upper mV.
		/// </summary>
		public static void RssiReference(Configuration configuration, Report report, Classification classification, string path, params int[] requireCalibration)
		{
			// Check selected RSSI calibration
			int calibration;
			if (configuration.GetInt(path, out calibration)==null
			 && Array.IndexOf<int>(requireCalibration,calibration)!=-1)
			{
				// Validate dependency
				int rssi;
				// The dBm values are rejected at 0 and 0xff; the mV values below are rejected only
				// at 0.
				if (configuration.GetInt("/Configuration/Settings/Radio/RSSICalibration/Lower/dBm", out rssi)!=null
				 || rssi==0 || rssi==0xff)
				{
					report.Add(new NotSupportedIssue(classification, path, "/Configuration/Settings/Radio/RSSICalibration/Lower/dBm", calibration));
				}
				else
				if (configuration.GetInt("/Configuration/Settings/Radio/RSSICalibration/Upper/dBm", out rssi)!=null
				 || rssi==0 || rssi==0xff)
				{
					report.Add(new NotSupportedIssue(classification, path, "/Configuration/Settings/Radio/RSSICalibration/Upper/dBm", calibration));
				}
				else
				if (configuration.GetInt("/Configuration/Settings/Radio/RSSICalibration/Lower/mV", out rssi)!=null
				 || rssi==0)
				{
					report.Add(new NotSupportedIssue(classification, path, "/Configuration/Settings/Radio/RSSICalibration/Lower/mV", calibration));
				}
				else
				if (configuration.GetInt("/Configuration/Settings/Radio/RSSICalibration/Upper/mV", out rssi)!=null
				 || rssi==0)
				{
					report.Add(new NotSupportedIssue(classification, path, "/Configuration/Settings/Radio/RSSICalibration/Upper/mV", calibration));
				}

				// Currently no other checks supported
			}
		}

		// Private functionalities
		private static bool EqualsBinary(byte?[] expected, byte[] actual)
		{
			if (expected.Length>actual.Length)
			{
				return false;
			}
			for (int index=0; index<expected.Length; ++index)
			{
				if (expected[index].HasValue && !expected[index].Equals(actual[index]))
				{
					return false;
				}
			}
			return true;
		}
	}
}
