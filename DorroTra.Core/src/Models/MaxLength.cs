/*
 * Shared input limits kept as public static fields rather than constants, so any code can reassign
 * one at run time and every later reader sees the new value.
 */
namespace DorroTra.Core.Models
{
    public class MaxLength
    {
        public static int Password = 32;
        public static int FirstName = 50;
        public static int LastName = 50;
        public static int Company = 100;
        public static int Phone = 100;
        public static int Zip = 10;
        public static int City = 40;
        public static int Address = 100;
        public static int Notification = 3;
        public static int NotificationDecimal = 20;
        public static int Email = 500;
        public static int MaxPercentLimit = 100;
        public static int CardHolderName = 80;
        public static int CardNumber = 19;
        public static int CardCvv = 10;
    }
}
