using System;
using System.CodeDom.Compiler;
using Microsoft.CSharp;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Reflection.Emit;
using System.Resources;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;

namespace Tests
{
	[Serializable]
	public class Widget
	{
		public int Size = 5;
	}

	/// <summary>
	/// Makes resource files and assemblies for the tests: strings, a bitmap, and an entry whose
	/// type lives in an assembly that can't be found.
	/// </summary>
	static class ResourceFiles
	{
		public static readonly Bitmap Picture = new Bitmap(4, 4);

		/// <summary>
		/// A serialized Widget whose assembly name is changed to one that doesn't exist.
		/// </summary>
		public static byte[] Unloadable(out string typeName)
		{
			MemoryStream stream = new MemoryStream();
			new BinaryFormatter().Serialize(stream, new Widget());
			byte[] bytes = stream.ToArray();
			string assembly = typeof(Widget).Assembly.FullName;
			bytes[Encoding.ASCII.GetString(bytes).IndexOf(assembly)] = (byte)'X';
			typeName = typeof(Widget).FullName + ", X" + assembly.Substring(1);
			return bytes;
		}

		public static string Resources(string folder)
		{
			string typeName;
			byte[] unloadable = Unloadable(out typeName);
			string path = Path.Combine(folder, "Strings.resources");
			using (ResourceWriter writer = new ResourceWriter(path))
			{
				writer.AddResource("Hello", "Hello world");
				writer.AddResource("Bye", "Good bye");
				writer.AddResource("Picture", Picture);
				writer.AddResourceData("Widget", typeName, unloadable);
			}
			return path;
		}

		public static string ResX(string folder)
		{
			string typeName;
			string path = Path.Combine(folder, "Strings.resx");
			using (ResXResourceWriter writer = new ResXResourceWriter(path))
			{
				writer.AddResource("Hello", "Hello world");
				writer.AddResource("Bye", "Good bye");
				writer.AddResource("Picture", Picture);
			}
			File.WriteAllText(path, File.ReadAllText(path).Replace("</root>", "<data name=\"Widget\" mimetype=\"application/x-microsoft.net.object.binary.base64\"><value>"
				+ Convert.ToBase64String(Unloadable(out typeName)) + "</value></data></root>"));
			return path;
		}

		/// <summary>
		/// Compiles a class library named name holding the given .resources files, which
		/// derives a class from each reference's class M.
		/// </summary>
		public static string Library(string folder, string name, string[] resources, params string[] references)
		{
			CompilerParameters parameters = new CompilerParameters { OutputAssembly = Path.Combine(folder, name + ".dll") };
			parameters.EmbeddedResources.AddRange(resources);
			parameters.ReferencedAssemblies.AddRange(references);
			string source = "[assembly: System.Reflection.AssemblyVersion(\"1.0.0.0\")] public class M { }";
			if (references.Length > 0)
				source = "public class C : M { }";
			CompilerResults results = new CSharpCodeProvider().CompileAssemblyFromSource(parameters, source);
			if (results.Errors.HasErrors)
				throw new InvalidOperationException(results.Errors[0].ToString());
			return parameters.OutputAssembly;
		}

		/// <summary>
		/// Saves an assembly that holds only the given manifest resources, each with one string
		/// and a bitmap.
		/// </summary>
		public static Assembly Build(string folder, string name, string culture, params string[] resourceNames)
		{
			AssemblyName assemblyName = new AssemblyName(name);
			assemblyName.CultureInfo = new CultureInfo(culture);
			AssemblyBuilder builder = AppDomain.CurrentDomain.DefineDynamicAssembly(assemblyName, AssemblyBuilderAccess.Save, folder);
			ModuleBuilder module = builder.DefineDynamicModule(name + ".dll", name + ".dll");
			foreach (string resourceName in resourceNames)
			{
				IResourceWriter writer = module.DefineResource(resourceName, "", ResourceAttributes.Public);
				writer.AddResource("Hello", "Hallo");
				writer.AddResource("Picture", Picture);
			}
			builder.Save(name + ".dll");
			return Assembly.LoadFile(Path.Combine(folder, name + ".dll"));
		}
	}
}
