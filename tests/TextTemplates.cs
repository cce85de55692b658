using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using Microsoft.CSharp;
using Microsoft.VisualStudio.TextTemplating;
using Xunit;

namespace dorbevo.Modelling.Tests
{
	/// <summary>A designer's T4 directive processor as the engine runs it: StartProcessingRun first, where the licence check refuses; behind that check, its code-generation members.</summary>
	static class TextTemplates
	{
		public static void AssertRefusedWithoutTheProEdition(RequiresProvidesDirectiveProcessor processor)
		{
			NotSupportedException refused = Assert.Throws<NotSupportedException>(() => processor.StartProcessingRun(new CSharpCodeProvider(), "", new CompilerErrorCollection()));
			Assert.Contains("PRO EDITION", refused.Message);
		}

		/// <summary>The code the processor writes into a template for &lt;#@ directive FileName="file" Validation="validation" provides="provided=Model" #&gt;.</summary>
		public static string GeneratedCode(RequiresProvidesDirectiveProcessor processor, string directive, string provided, string file, string validation)
		{
			processor.Initialize(new Mono.TextTemplating.TemplateGenerator());
			var requires = new Dictionary<string, string> { { "FileName", file }, { "Validation", validation } };
			var provides = new Dictionary<string, string> { { provided, "Model" } };
			StringBuilder code = new StringBuilder();
			Action<string, object[]> call = (name, args) => processor.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(processor, args);
			call("PostProcessArguments", new object[] { directive, requires, provides });
			foreach (string member in new[] { "GenerateTransformCode", "GeneratePreInitializationCode", "GeneratePostInitializationCode" })
				call(member, new object[] { directive, code, new CSharpCodeProvider(), requires, provides });
			return code.ToString();
		}
	}
}
