/*
 * A parameterless callback type, the element type that JSDelegate stores and invokes.
 */
using System;

namespace CompilerGenerated
{
	[Serializable]
	public delegate void Callback();
}
