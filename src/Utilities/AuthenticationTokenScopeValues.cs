namespace VALNEVIK.ARLive.QueryRepository.Utilities
{
    /// <summary>
    /// Represents the different scopes available for ExecutionContext
    /// </summary>
    public enum AuthenticationTokenScopeValues
    {
        PaySuperannuation
    }
}
