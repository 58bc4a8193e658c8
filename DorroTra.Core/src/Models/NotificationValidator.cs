/*
 * Checks the rent, contract and prepaid alarm and step settings of a usage-limit notification and
 * returns the message for the first value out of range. It is one static method with no shared
 * state. Each block applies the same rules to different fields. An empty result does not tell a
 * null notification apart from a valid one.
 */
namespace DorroTra.Core.Models
{
    public static class NotificationValidator
    {
        /// <summary>
        /// Returns the message of the first failing rule, or an empty string when all pass or the
        /// notification is null. Only one error is reported at a time, in the order rent, contract,
        /// prepaid.
        /// </summary>
        public static string Validate(UsageLimitNotification notification)
        {
            if (notification == null)
            {
                return "";
            }

            // Percentages must be from 0 to MaxPercentLimit inclusive. With the limit at 100, both
            // 0 and 100 pass and 101 fails.
            if (notification.RentPercentLimitAlarm > MaxLength.MaxPercentLimit)
            {
                // The upper bound is tested before the sign for each percentage field, but no
                // value can fail both tests, so this order only matters across fields.
                return string.Format("Rent percentage alarm must be less or equal to {0}", MaxLength.MaxPercentLimit);
            }

            if (notification.RentPercentLimitAlarm < 0)
            {
                return "Rent percentage alarm must be positive";
            }

            if (notification.RentPercentLimitStep > MaxLength.MaxPercentLimit)
            {
                // The step has the same range as the alarm, and nothing here compares the two, so
                // a step larger than the alarm still passes.
                return string.Format("Rent percentage step must be less or equal to {0}", MaxLength.MaxPercentLimit);
            }

            if (notification.RentPercentLimitStep < 0)
            {
                return "Rent percentage step must be positive";
            }

            // Sum limits have only a lower bound, so any non-negative amount passes.
            if (notification.RentSumLimitAlarm < 0)
            {
                return "Rent spending limit must be positive";
            }

            if (notification.RentSumLimitStep < 0)
            {
                return "Rent spending step must be positive";
            }

            // The contract checks match the rent block rule for rule; only the fields read and the
            // message prefix differ.
            if (notification.ContractPercentLimitAlarm > MaxLength.MaxPercentLimit)
            {
                return string.Format("Contract percentage alarm must be less or equal to {0}", MaxLength.MaxPercentLimit);
            }

            if (notification.ContractPercentLimitAlarm < 0)
            {
                return "Contract percentage alarm must be positive";
            }

            if (notification.ContractPercentLimitStep > MaxLength.MaxPercentLimit)
            {
                return string.Format("Contract percentage step must be less or equal to {0}", MaxLength.MaxPercentLimit);
            }

            if (notification.ContractPercentLimitStep < 0)
            {
                return "Contract percentage step must be positive";
            }

            // For example, a ContractSumLimitAlarm of 0 passes, while -1 returns this message
            // unless an earlier rent or contract field has already failed.
            if (notification.ContractSumLimitAlarm < 0)
            {
                return "Contract spending limit must be positive";
            }

            if (notification.ContractSumLimitStep < 0)
            {
                return "Contract spending step must be positive";
            }

            // Prepaid rules run last, so a prepaid error is reported only after every rent and
            // contract field is in range.
            if (notification.PrepaidPercentLimitAlarm > MaxLength.MaxPercentLimit)
            {
                return string.Format("Prepaid percentage alarm must be less or equal to {0}", MaxLength.MaxPercentLimit);
            }

            if (notification.PrepaidPercentLimitAlarm < 0)
            {
                return "Prepaid percentage alarm must be positive";
            }

            if (notification.PrepaidPercentLimitStep > MaxLength.MaxPercentLimit)
            {
                return string.Format("Prepaid percentage step must be less or equal to {0}", MaxLength.MaxPercentLimit);
            }

            if (notification.PrepaidPercentLimitStep < 0)
            {
                return "Prepaid percentage step must be positive";
            }

            // This is reached only when every check passes; string.Empty equals the "" returned
            // for null.
            return string.Empty;
        }
    }
}
