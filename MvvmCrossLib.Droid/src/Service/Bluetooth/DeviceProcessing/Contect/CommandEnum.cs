/*
 * Command byte codes, plus single-bit flags and two low-bit masks: 0x0F covers bits 0–3 and 0x7F
 * covers bits 0–6.
 */
namespace MvvmCrossLib.Droid.Service.Bluetooth.DeviceProcessing.Contect
{
    public enum ContectCommand : int
	 {
		START_DATA 						= 0xA1, //'¡' 
		STOP_DATA 						= 0xA2, //'¢' 
		STAY_CONNECTED 					= 0xAF, //'¯' 	

		SEND_USER_INFORMATION 			= 0xAB, //'«'
		PADDING							= 0x80,
		COMMAND_FOLLOWS					= 0x7D,
    }

    public enum DataBits : int {
		BIT_0 = 1 << 0,
		BIT_1 = 1 << 1,
		BIT_2 = 1 << 2,
		BIT_3 = 1 << 3,
		BIT_4 = 1 << 4,
		BIT_5 = 1 << 5,
		BIT_6 = 1 << 6,
		BIT_7 = 1 << 7,
		MASK_ZERO_TO_THREE_BITS = (1 << 0) | (1 << 1) | (1 << 2) | (1 << 3),
		MASK_ZERO_TO_SIX_BITS = (1 << 0) | (1 << 1) | (1 << 2) | (1 << 3) | (1 << 4) | (1 << 5) | (1 << 6),
	} 
}
