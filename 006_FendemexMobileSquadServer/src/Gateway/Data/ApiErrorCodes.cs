/*
 * Error codes carried in ApiResult.ErrorCode; Json.NET writes enums as integers by default, so
 * renumbering changes the values on the wire.
 */
namespace Fendemex.Mobile.Squad.Server.Gateway.Data
{
  public enum ApiErrorCodes
  {
    None = 0,
    General_UnknownError = 1,
    Security_WaitConfirmation = 2,
    Security_WaitPasswordChange = 3,
    Security_NoPermission = 4,
    Security_UserNotFound = 5,
    Security_IncorrectPassword = 6,
    Security_TimeExpired = 7,
    Security_IncorrectVersion = 8,
    Security_UserAlreadyExists = 9,
  }
}
