/*
 * A marker attribute: MethodFinder.ImplementsMethod reports a public method that carries it as not
 * implemented.
 */
using System;
namespace MelneZo
{
	public class DisregardFunction : Attribute
	{
	}
}
