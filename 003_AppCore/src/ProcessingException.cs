/*
 * Exception with only a parameterless constructor, carrying the default message.
 */
using System;

namespace App.Core
{
	public class ProcessingException : Exception
	{
		public ProcessingException (  )
		{ }

	}
}
