using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;

/// <summary>
/// What a new process starts with: the game's static caches as they stood before any test ran.
/// A type initializer runs only once per process (TypeInitializer.Invoke does nothing after
/// that), so the static fields are copied when the test assembly loads and put back by Reset.
/// </summary>
static class NewProcess
{
	static readonly Dictionary<FieldInfo, object> start = new Dictionary<FieldInfo, object>();

	[ModuleInitializer]
	internal static void Snapshot()
	{
		foreach (Type type in new[] { typeof(GameDataSave), typeof(GameSystemSetting) })
			foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				if (!field.IsLiteral && !field.IsInitOnly) start[field] = Copy(field.GetValue(null));
	}

	public static void Reset()
	{
		foreach (KeyValuePair<FieldInfo, object> saved in start) saved.Key.SetValue(null, Copy(saved.Value));
	}

	static object Copy(object value)
	{
		if (value == null || value is string || value.GetType().IsValueType) return value;
		if (value is Array array) return array.Clone();
		return value is ICollection ? Activator.CreateInstance(value.GetType(), value) : Activator.CreateInstance(value.GetType());
	}
}
