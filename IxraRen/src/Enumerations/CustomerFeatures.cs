namespace IxraRen.Enumerations
{
    /// <summary>
    /// Indexes into LicenseInfo.Features for customer options.
    /// </summary>
    public static class CustomerFeatures
    {
        /// <summary>Guesses: no list names these features; free indexes below the list's length (128).</summary>
        public enum NewCustomerFeatures
        {
            EP52Regional = 98,
            ModelBasedInterface = 99
        }
    }
}
