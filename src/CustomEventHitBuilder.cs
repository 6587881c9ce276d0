using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;

/// <summary>
/// Builds one analytics event; each part is kept by its enum type.
/// </summary>
public class CustomEventHitBuilder
{
	readonly Dictionary<Type, object> parameters = new Dictionary<Type, object>();

	public long Value { get; private set; }

	public CustomEventHitBuilder SetParameter<T>(T value)
	{
		parameters[typeof(T)] = value;
		return this;
	}

	/// <summary>Sets the member of T that is named like the calling method.</summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	public CustomEventHitBuilder SetParameter<T>() where T : struct
	{
		return SetParameter(Enum.Parse<T>(new StackFrame(1).GetMethod().Name));
	}

	public CustomEventHitBuilder SetSubject(GAEvent.Subject subject)
	{
		return SetParameter(subject);
	}

	public CustomEventHitBuilder SetValue(long value)
	{
		Value = value;
		return this;
	}

	public string Get<T>()
	{
		object value;
		return parameters.TryGetValue(typeof(T), out value) ? value.ToString() : "";
	}
}
