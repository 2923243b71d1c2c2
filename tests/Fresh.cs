/*
 * Start points persistentDataPath at a new, uniquely named temp folder and resets the Engine host
 * with its log silenced. It also clears the recorded billing calls and sets billing to answer
 * unpaid. It then writes back every writable static field of the game assembly: on the first call
 * it runs each class constructor and records the values, and later calls restore those recorded
 * values. Because tests share these statics, parallel test runs are turned off for the assembly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>A fresh start for each test: an empty save folder, a new scene and the game's statics at their initial values.</summary>
public static class Fresh
{
    /// <summary>
    /// Maps each static field to its recorded initial value. It is null until the first Start.
    /// </summary>
    static Dictionary<FieldInfo, object> initial;

    public static string Start()
    {
        // The GUID in "N" format makes each folder name unique, so no test ever sees another
        // test's save.
        string save = Path.Combine(Path.GetTempPath(), "moto-tests", Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(save);
        Application.persistentDataPath = save;
        Engine.Reset();
        Engine.Log = TextWriter.Null;
        Phone.Activity.Calls.Clear();
        Phone.Activity.AnswerPaid(false);
        // Values are recorded only once, so what is restored is the state right after class
        // construction, not the leftovers of an earlier test.
        if (initial == null)
        {
            initial = new Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(Config).Assembly.GetTypes().Where(t => !t.IsGenericTypeDefinition))
            {
                // Forces the static initializers to run now, so the recorded values are the
                // initialized ones rather than type defaults.
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                // Constants and readonly fields cannot be assigned, so they are skipped.
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) initial[f] = f.GetValue(null);
            }
        }
        foreach (var pair in initial)
        {
            object v = pair.Value;
            // Arrays are cloned and generic collections are rebuilt from the recorded one through
            // their copying constructor, so a test that changes a collection never changes the
            // recorded value.
            if (v is Array a) v = a.Clone();
            else if (v != null && v.GetType().IsGenericType && v is System.Collections.IEnumerable) v = Activator.CreateInstance(v.GetType(), v);
            pair.Key.SetValue(null, v);
        }
        // Returned so that a test can point persistentDataPath back at this folder after moving it
        // away.
        return save;
    }
}
