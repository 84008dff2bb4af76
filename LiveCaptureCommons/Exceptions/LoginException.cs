/*
 * A login failure that carries either a message or a Code. Only the Code constructor sets
 * ErrorCode, and it passes no message to the base. With the other constructors, ErrorCode stays at
 * its default, WrongCredentials; UserHelper uses the message constructor.
 */
using System;
using LiveCaptureCommons.Extensions;

namespace LiveCaptureCommons.Exceptions
{
	public class LoginException : Exception
	{
		public enum Code
		{
			[Description("Wrong credentials or this user does not exist")]
			WrongCredentials,

			[Description("You need to login first")]
			LoginNeeded
		}

		private Code code;

		public Code ErrorCode
		{
			get => code;
			private set => code = value;
		}

		public LoginException() : base() { }

        public LoginException(string message) : base(message) { }

        public LoginException(string message, System.Exception innerException) : base(message, innerException) { }

		public LoginException(Code code) : base() => ErrorCode = code;
	}
}
