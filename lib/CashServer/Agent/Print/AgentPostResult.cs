namespace Brarovo.CashServer.Agent.Print
{
    /// <summary>
    /// What the agent answered to one posted document: success, or the reason it was not printed.
    /// </summary>
    public sealed class AgentPostResult
    {
        private AgentPostResult(bool success, string errorText)
        {
            Success = success;
            ErrorText = errorText;
        }

        public bool Success { get; }

        public string ErrorText { get; }

        public static AgentPostResult Ok()
        {
            return new AgentPostResult(true, null);
        }

        public static AgentPostResult Failed(string errorText)
        {
            return new AgentPostResult(false, errorText);
        }
    }
}
