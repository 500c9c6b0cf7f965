/*
 * Outcome of a gateway POST, deserialized from the response body. The Success and Error factories
 * set only IsSucceeded and Message, leaving ErrorCode at None.
 */
namespace Fendemex.Mobile.Squad.Server.Gateway.Data
{
  public class ApiResult
  {
    public bool IsSucceeded { get; set; }

    public string Message { get; set; }

    public ApiErrorCodes ErrorCode { get; set; }

    public static ApiResult Success(string message = null)
    {
      return new ApiResult() {
        IsSucceeded = true,
        Message = message
      };
    }

    public static ApiResult Error(string message = null)
    {
      return new ApiResult() {
        IsSucceeded = false,
        Message = message
      };
    }
  }
}
