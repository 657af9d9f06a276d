using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts each test as a new run of the game: the engine quits what ran before and forgets it, the
/// game's static fields go back to the values they had once first set up, and the save folder is new.
/// </summary>
public static class Fresh
{
	static Dictionary<FieldInfo, object> s_initial;

	/// <summary>
	/// A new run of the game, with a new save folder, or with a_data's when restarting.
	/// </summary>
	public static string Start(string a_data = null)
	{
		string data = a_data ?? Path.Combine(Path.GetTempPath(), "program-tests", Guid.NewGuid().ToString("N"));
		Directory.CreateDirectory(data);
		Engine.Reset(data);
		if (s_initial == null)
		{
			s_initial = new Dictionary<FieldInfo, object>();
			foreach (Type type in typeof(Stats).Assembly.GetTypes())
			{
				if (type.ContainsGenericParameters)
				{
					continue;
				}
				RuntimeHelpers.RunClassConstructor(type.TypeHandle);
				foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
				{
					if (!field.IsLiteral && !field.IsInitOnly)
					{
						s_initial[field] = field.GetValue(null);
					}
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> field in s_initial)
		{
			field.Key.SetValue(null, field.Value);
		}
		return data;
	}
}
