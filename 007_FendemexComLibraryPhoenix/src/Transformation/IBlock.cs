using System;
using System.Collections.Generic;
using System.Xml.Serialization;

using Fendemex.ComLibrary.Phoenix.Data;
using Fendemex.ComLibrary.Phoenix.Plausibility;
using Fendemex.ComLibrary.Phoenix.Settings;

namespace Fendemex.ComLibrary.Phoenix.Transformation
{
	/// <summary>
	/// That interface decribes required interface functionality every block relevant handler should implemented.
	/// </summary>
	public interface IBlock
	{
		// Block requirements
		int IdLowest
		{
			get;
		}

		int IdHighest
		{
			get;
		}

		int Version
		{
			get;
		}

		/// <summary>
		/// Size is the block size expected together with Version.
		/// </summary>
		int Size
		{
			get;
		}

		// Functionality for data transfer
		bool Decode(StorageBlock storage, Configuration configuration);

		bool Encode(Configuration configuration, StorageBlock storage);

		// Functionality related to configuration
		bool Capability(StorageBlockDefinition definition, Configuration configuration);

		bool Capability(StorageBlockDefinition definition, string path, out object value);

		void Plausibility(Configuration configuration, StorageBlockDefinition storageBlockDefinition, CheckThoroughness thoroughness, Report report);

		// Default values for configuration and serialization
		bool Default(Configuration configuration, StorageBlockDefinition storageDefinition, bool overwrite);

		bool Contains(ConfigurationFilterSet set, StorageBlockDefinition storageDefinition);

		// Conistency/Plausibility checks
		bool Check(StorageBlockDefinition definition);

		ICollection<string> GetPaths(ConfigurationFilterSet set, StorageBlockDefinition storageDefinition);
	}
}
