/*
 * Declares an attribute, allowed only on assemblies, that carries a settable Name and nothing
 * else.
 */
using Wellazo.Exams.Extenstions;
using System;
using System.Windows.Controls;

namespace Wellazo.Exams.Dratetra.Attributes
{
	[AttributeUsage(AttributeTargets.Assembly)]
	public class EncryptModuleFileAttribute:Attribute
	{
	
		public string  Name { get; set; }

		public EncryptModuleFileAttribute()
		{
		}
	}
}
