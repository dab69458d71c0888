/*
 * Carries the outcome of a command as a success flag, an optional message and optional data, with
 * factories for success and error results.
 */
namespace TestBlazorApp.BLL.Commands
{
    public class CommandResult
    {
        public static readonly CommandResult Ok = new CommandResult() { Success = true };

        public bool Success { get; set; }
        public string Message { get; set; }
        public object ResultData { get; set; }

        public static CommandResult Error(string errorMessage)
        {
            return new CommandResult() { Success = false, Message = errorMessage };
        }

        public static CommandResult OkResult(string message)
        {
            return new CommandResult() { Success = true, Message = message };
        }

        /// <summary>
        /// Lets a caller test a result directly, as in if (result), which reads Success.
        /// </summary>
        public static implicit operator bool(CommandResult result)
        {
            return result.Success;
        }
    }
}
