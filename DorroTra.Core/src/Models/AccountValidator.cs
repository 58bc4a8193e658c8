namespace DorroTra.Core.Models
{
    public static class AccountValidator
    {
        /// <summary>
        /// Returns the message of the first failing rule, or an empty string when the password
        /// change may be submitted.
        /// </summary>
        public static string Validate(string oldPassword, string newPassword, string repeatedPassword)
        {
            if (string.IsNullOrEmpty(oldPassword))
            {
                return "Current password is required";
            }

            if (string.IsNullOrEmpty(newPassword))
            {
                return "New password is required";
            }

            if (newPassword.Length > MaxLength.Password)
            {
                return string.Format("New password must be at most {0} characters", MaxLength.Password);
            }

            if (newPassword != repeatedPassword)
            {
                return "Passwords do not match";
            }

            return string.Empty;
        }
    }
}
