namespace JalleNia.Mobile.SharedCode.DataContract
{
    public class ValidationResponse
    {
        #region Properties

        /// <summary>
        /// Gets or sets TRUE if, the validation is SUCCESSFUL, FALSE otherwise.
        /// </summary>
        public bool IsValid { get; set; }

        /// <summary>
        /// Gets or sets description of the error.
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// Gets or sets error code that indicates the type of the error.
        /// </summary>
        public string ErrorCode { get; set; }
        #endregion
    }
}
