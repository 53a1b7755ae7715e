/*
 * Exposes the program's version as a public string field.
 */
using System;

namespace DranoTra
{
	internal class Version
	{
		public string value = "2.1.0";
	
		public Version()
		{
		}
	}
}
