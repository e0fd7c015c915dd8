/*
 * Console test that loads TestDLL.dll into a separate AppDomain through a ProxyObject, calls
 * TestDll.Class1.Test with one string, then unloads that domain so the assembly goes with it.
 */
using System;
using System.IO;
using System.Reflection;

namespace UnloadDll {
    internal class Program
    {
        private static void Main(string[] args)
        {
            string str = AppDomain.CurrentDomain.FriendlyName;
            Console.WriteLine(str);

            AppDomain a = AppDomain.CreateDomain("DLL Unload test");
            // The proxy derives from MarshalByRefObject, so its calls cross into the new domain
            // and the assembly loads there.
            ProxyObject proxy = (ProxyObject)a.CreateInstanceFromAndUnwrap("UnloadDll.exe", "UnloadDll.ProxyObject");
            proxy.LoadAssembly();
            proxy.Invoke("TestDll.Class1", "Test", "It's a test");
            AppDomain.Unload(a);
            proxy = null;

            Console.ReadLine();
        }
    }

    class ProxyObject : MarshalByRefObject
    {
        private Assembly assembly;

        public void LoadAssembly()
        {
            assembly = Assembly.LoadFile(Path.GetFullPath(@"TestDLL.dll"));
        }

        /// <summary>
        /// Returns false if no assembly is loaded or the type or method is not found; otherwise
        /// creates an instance with the parameterless constructor and invokes the method.
        /// </summary>
        public bool Invoke(string fullClassName, string methodName, params object[] args)
        {
            if (assembly == null)
            {
                return false;
            }

            Type type = assembly.GetType(fullClassName);
            if (type == null)
            {
                return false;
            }

            MethodInfo methodInfo = type.GetMethod(methodName);
            if (methodInfo == null)
            {
                return false;
            }

            object instance = Activator.CreateInstance(type);
            methodInfo.Invoke(instance, args);

            return true;
        }
    }
}
