/*
 * Collects the byte constants for the blood-pressure recorder protocol: a private start byte,
 * public one-byte command codes and the byte widths of fixed fields. The class holds no state and
 * has no methods, so it only supplies named values.
 */
using System;

namespace LiveCaptureCommons.Helpers
{
    public static class AbpmTalvoraProtocolHelper
    {

		/// <summary>
		/// Private, so outside code sees only the command codes and lengths.
		/// </summary>
		private const Byte COMMAND_START_BYTE = 0x23;//#

		/// <summary>
		/// The start and stop programming codes, 0xB0 and 0xB1, differ only in their lowest bit.
		/// </summary>
		public const Byte COMMAND_CODE_START_PROGRAMMING = 0xB0;
		public const Byte COMMAND_CODE_SET_INITIAL_INFLATE = 0x60;
		public const Byte COMMAND_CODE_SET_CLOCK_TIME = 0xA0;
		public const Byte COMMAND_CODE_SET_AUTO_PARA_1 = 0x61;
		public const Byte COMMAND_CODE_SET_AUTO_PARA_2 = 0x62;
		public const Byte COMMAND_CODE_RESET_CUSTOM_DATA = 0xD0;
		public const Byte COMMAND_CODE_SET_CUSTOM_DATA = 0x65;
		public const Byte COMMAND_CODE_GET_CUSTOM_DATA = 0x66;
		public const Byte COMMAND_CODE_STOP_PROGRAMMING = 0xB1;

		public const Byte COMMAND_CODE_GET_RECORD_NUM = 0x90;
		public const Byte COMMAND_CODE_GET_BP_DATA_USB = 0x91;

		public const Byte COMMAND_CODE_GET_DEVICE_ID = 0x64;
		public const Byte COMMAND_CODE_GET_AUTO_PARA_1 = 0x68;
		public const Byte COMMAND_CODE_GET_AUTO_PARA_2 = 0x69;

		/// <summary>
		/// The first four widths add up to 1 + 2 + 1 + 1 = 5 bytes, and the last gives a separate
		/// 4-byte width.
		/// </summary>
		public const Int32 LENGHT_START_BYTE = 1;
		public const Int32 LENGHT_COMMAND_LEN_BYTE = 2;
		public const Int32 LENGHT_COMMAND_CODE_BYTE = 1;
		public const Int32 LENGHT_CHECK_CODE_BYTE = 1;
		public const Int32 LENGHT_SN_CUR_CNT_BYTES = 4;
    }
}
