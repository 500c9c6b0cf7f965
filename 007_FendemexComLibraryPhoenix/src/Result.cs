using System;

namespace Fendemex.ComLibrary.Phoenix
{
	/// <summary>
	/// General result class with reason
	/// </summary>
	public enum Result
	{
		Success,
		Error,			// At least a failure in functionality or data
		DataNotFound,	// Part or all data is not available
		DataInvalid,	// Part or all data has another content
		DataIncomplete, // Part or all data is not enough or an indication of nonsense, ex. requested [0..99], but value only provides [0..63]
		AccessDenied,	// Session not started or present privileges are to short
		AuthentificationError,
		Locked,
		OutOfMemory,
		PermissionViolation,	// Privileges violated
		Closed,			// Device is not longer available, ex. removed 
		Abort,			// Explicit aborted, in case of it exists any data not written yet dropped
		Timeout,		// The device has not handled request in time
		NotSupported,	// Specific functionality not supported by target device
		ConstraintsViolation, // With the present device, its configuration or environment, we are not allowed this operation
		Outdated,		// The latest data is retiered and can't be obtained from the present device
		Exception,		// A unspecified result of an code exception
		/// <summary>
		/// Its meaning is not given by its members' names or by a comment.
		/// </summary>
		None,
	}
}
