/*
 * Frame contract that exposes its encryption state, encrypts or decrypts itself with session data,
 * and names its protocol type.
 */
namespace Fendemex.ComLibrary.Phoenix.Protocol
{
	public interface IProtocolFrame
	{
		bool IsEncrypted
		{
			get;
		}

		IProtocolFrame Decrypt(SessionData session);

		IProtocolFrame Encrypt(SessionData session);

		ProtocolType GetProtocolType();
	}
}
