namespace dorbevo.Modelling.Components {
	using System;
	using System.CodeDom;
	using System.CodeDom.Compiler;
	using System.Collections.Generic;
	using System.Globalization;
	using System.IO;
	using System.Text;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;
	using Microsoft.VisualStudio.TextTemplating;
	using dorbevo.Common;

	/// <summary>
	/// This class provides the server side implementation of the directive processor specific to TAComponents modeling
	/// language. A directive processor is a type loaded into the text template transformation AppDomain, and participates
	/// in the execution of a text template by processing directives, loading required assemblies, and also participates in
	/// shutting down the text template processing when a processing run is finished.
	/// </summary>
	public class TAComponentsDirectiveProcessorBase : RequiresProvidesDirectiveProcessor {
		/// <summary>
		/// The name of the TAComponentsDirectiveProcessor.
		/// </summary>
		public const string TAComponentsDirectiveProcessorName = "TAComponentsDirectiveProcessor";

		private const string requiresFileParameter = "FileName";
		private const string requiresValidationParameter = "Validation";
		private const string providesModelParameter = "ComponentModel";
		private const string defaultProvidesModelParameter = "ComponentModel";
		private const string supportedDirectiveName = "TAComponents";

		private bool oneTimeCodeGenerated;

		/// <summary>
		/// Initializes a new instance of the TAComponentsDirectiveProcessor class.
		/// </summary>
		public TAComponentsDirectiveProcessorBase() {
		}

		/// <summary>
		/// The friendly name of this directive processor.
		/// </summary>
		protected override string FriendlyName {
			get {
				return TAComponentsDirectiveProcessorName;
			}
		}

		/// <summary>
		/// Overridden implementation of IDirectiveProcessor.IsDirectiveSupported.
		/// </summary>
		/// <param name="directiveName">The directive name.</param>
		/// <returns>Returns <span class="keyword">true</span> if the directive name is supported;
		/// otherwise <span class="keyword">false</span>.</returns>
		public override bool IsDirectiveSupported(string directiveName) {
			// Directive names match regardless of case and culture, so "tacomponents" is accepted.
			// The other overrides repeat this same comparison so that they act only on this
			// directive.
			return StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0;
		}

		/// <summary>
		/// Called when a processing run is starting. Checks that template processing is available and resets the
		/// one-time code generation state.
		/// </summary>
		/// <param name="languageProvider">Language provider used for code generation.</param>
		/// <param name="templateContents">Text of the template to process.</param>
		/// <param name="errors">Compiler errors.</param>
		public override void StartProcessingRun(CodeDomProvider languageProvider, string templateContents, CompilerErrorCollection errors) {
			// The edition check runs before the base run starts. Without the professional edition,
			// no directive in the template is processed at all.
			if (!VisualStudioChecks.IsProVersion())
				throw new NotSupportedException("T4 Template Processing requires dorbevo modelling tools PRO EDITION on your PC.");

			// Clearing the flag here lets each new processing run emit the one-time helper again.
			// Without it, only the first run after construction would get the helper.
			this.oneTimeCodeGenerated = false;
			base.StartProcessingRun(languageProvider, templateContents, errors);
		}

		/// <summary>
		/// Initializes the collection of required arguments.
		/// </summary>
		/// <param name="directiveName">name of the directive</param>
		/// <param name="requiresDictionary">dictionary of required arguments</param>
		protected override void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary) {
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0) {
				// A null default marks FileName as an argument the template must supply.
				// Validation defaults to an empty string and so is optional. An empty value means
				// no validation call is generated.
				requiresDictionary[requiresFileParameter] = null;
				requiresDictionary[requiresValidationParameter] = "";
			}
		}

		/// <summary>
		/// Initializes the collection of provided variables that will be available to the hosted code in the generated
		/// transformation class.
		/// </summary>
		/// <param name="directiveName">name of the directive</param>
		/// <param name="providesDictionary">dictionary of variables provided to the hosted code block</param>
		protected override void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary) {
			// Hosted template code reaches the loaded model through a property with this name. The
			// template may override the name through the provides argument, which then also
			// changes the derived field and transaction names.
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0) {
				providesDictionary[providesModelParameter] = defaultProvidesModelParameter;
			}
		}

		/// <summary>
		/// Generates the code for the directive. This method is invoked when the ITextTemplatingEngine.ProcessTemplate method
		/// is called to process the text template.
		/// </summary>
		/// <remarks><para>GenerateTransformCode is passed the collection of required arguments and the collection of provided
		/// variables in <paramref name="requiresArguments"/> and <paramref name="providesArguments"/>. The dictionaries are
		/// initialized with data from the DirectiveProcessorRequires and DirectiveProcessorProvides, and are then passed to
		/// the method after the host has processed the arguments. Specifically, file name arguments are normalized relative
		/// to the location of the text template , and all of the arguments are then passed to
		/// PostProcessArguments(System.String,System.Collections.Generic.IDictionary{System.String,System.String},System.Collections.Generic.IDictionary{System.String,System.String})
		/// before calling GenerateTransformCode.</para> <para>GenerateTransformCode
		/// is responsible for generating the class instances for the request variables specified by
		/// DirectiveProcessorProvides even if they are not used later.</para></remarks>
		/// <param name="directiveName">The directive name.</param>
		/// <param name="codeBuffer">Code buffer to add code to.</param>
		/// <param name="languageProvider">.NET language-specific code generator.</param>
		/// <param name="requiresArguments">Arguments as exposed by RequiresProvidesDirectiveProcessor.DirectiveProcessorRequires.</param>
		/// <param name="providesArguments">Arguments as exposed by RequiresProvidesDirectiveProcessor.DirectiveProcessorProvides.</param>
		protected override void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments) {
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0) {
				// With no language provider, no code is emitted for this directive.
				if (languageProvider != null) {
					CodeMemberField rootField = new CodeMemberField();
					// The field name is the provided name lower-cased plus "Value", so the default
					// "ComponentModel" gives "componentmodelValue". The assignment at the end of
					// the post-initialization code rebuilds the same name, so both places must
					// change together.
					rootField.Name = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value";
					rootField.Type = new CodeTypeReference(typeof(ComponentModel));
					rootField.Attributes = MemberAttributes.Private;

					CodeMemberProperty rootProperty = new CodeMemberProperty();
					rootProperty.Name = providesArguments[providesModelParameter];
					rootProperty.Type = new CodeTypeReference(typeof(ComponentModel));
					// The model property is private and read-only. Templates reach the model only
					// through it, and it returns whatever the post-initialization code assigned to
					// the field.
					rootProperty.Attributes = MemberAttributes.Private;
					rootProperty.HasSet = false;
					rootProperty.HasGet = true;
					rootProperty.GetStatements.Add(
						new CodeMethodReturnStatement(
						new CodeFieldReferenceExpression(
						new CodeThisReferenceExpression(), rootField.Name)));

					CodeMemberProperty fileNameProperty = new CodeMemberProperty();
					fileNameProperty.Name = "TAComponentsModelFullPath";
					fileNameProperty.Type = new CodeTypeReference(typeof(string));
					fileNameProperty.Attributes = MemberAttributes.Public;
					fileNameProperty.HasSet = false;
					fileNameProperty.HasGet = true;
					fileNameProperty.GetStatements.Add(
						new CodeMethodReturnStatement(
						new CodeSnippetExpression("\"" +
						this.Host.ResolvePath(requiresArguments[requiresFileParameter]).Replace("\\", "\\\\") +
						"\"")));
					// only once
					CodeMemberMethod convertModelPath = null;

					// The helper method goes into the generated class at most once per processing
					// run. Emitting it again for a second directive would create a duplicate
					// member. It is also emitted only when the template exists on disk, because
					// the template path is baked into the method.
					if (!this.oneTimeCodeGenerated && File.Exists(this.Host.TemplateFile)) {
						convertModelPath = new CodeMemberMethod();
						convertModelPath.Name = "ConvertComponentModelRelativePathToTemplateRelativePath";
						convertModelPath.ReturnType = new CodeTypeReference(typeof(string));
						convertModelPath.Parameters.Add(new CodeParameterDeclarationExpression(typeof(string), "path"));

						convertModelPath.Attributes = MemberAttributes.Public;

						// Add the parameters to call the ModelingTextTransformation.ConvertModelRelativePathToTemplateRelativePath
						// static method.
						CodeVariableDeclarationStatement variableDeclaration = new CodeVariableDeclarationStatement(
							typeof(string),
							"modelPath",
							new CodePrimitiveExpression(requiresArguments[requiresFileParameter]));
						convertModelPath.Statements.Add(variableDeclaration);

						variableDeclaration = new CodeVariableDeclarationStatement(
						   typeof(string),
						   "templatePath",
						   new CodePrimitiveExpression(this.Host.TemplateFile));
						convertModelPath.Statements.Add(variableDeclaration);

						// The helper converts a path that is relative to the model file into one
						// relative to the template. It passes the model and template paths that
						// were known when the code was generated.
						convertModelPath.Statements.Add(
							new CodeMethodReturnStatement(
							new CodeMethodInvokeExpression(
							new CodeMethodReferenceExpression(
							new CodeTypeReferenceExpression("Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation"),
							"ConvertModelRelativePathToTemplateRelativePath"),
							new CodeVariableReferenceExpression("modelPath"),
							new CodeVariableReferenceExpression("templatePath"),
							new CodeVariableReferenceExpression("path"))));
					}

					// The same generator options are used in all three generation methods, so the
					// emitted fragments share one indentation and bracing style in the
					// transformation class.
					CodeGeneratorOptions options = new CodeGeneratorOptions();
					options.BlankLinesBetweenMembers = true;
					options.IndentString = "    ";
					// VerbatimOrder keeps members and statements in the order they are written
					// here. The generated load sequence depends on that order.
					options.VerbatimOrder = true;
					options.BracingStyle = "C";

					using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture)) {
						// private field and properties
						languageProvider.GenerateCodeFromMember(rootField, writer, options);
						languageProvider.GenerateCodeFromMember(rootProperty, writer, options);
						languageProvider.GenerateCodeFromMember(fileNameProperty, writer, options);

						if (convertModelPath != null) {
							languageProvider.GenerateCodeFromMember(convertModelPath, writer, options);
						}
					}

					// This is set even when the helper was skipped because the template file was
					// missing. In that case no later directive in the same run emits the helper
					// either.
					this.oneTimeCodeGenerated = true;
				}
			}
		}

		/// <summary>
		/// Generates optional code prior to calling the InitializeTransformationBase.Initialize method.
		/// </summary>
		/// <param name="directiveName">The directive name.</param>
		/// <param name="codeBuffer">Code buffer to add code to.</param>
		/// <param name="languageProvider">.NET language-specific code generator.</param>
		/// <param name="requiresArguments">Arguments as exposed by RequiresProvidesDirectiveProcessor.DirectiveProcessorRequires.</param>
		/// <param name="providesArguments">Arguments as exposed by RequiresProvidesDirectiveProcessor.DirectiveProcessorProvides.</param>
		/// <seealso cref="RequiresProvidesDirectiveProcessor.GenerateTransformCode(System.String,System.Text.StringBuilder,System.CodeDom.Compiler.CodeDomProvider,System.Collections.Generic.IDictionary{System.String,System.String},System.Collections.Generic.IDictionary{System.String,System.String})"/>
		protected override void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, System.CodeDom.Compiler.CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments) {
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0)
				if (languageProvider != null) {
					// Both domain models are registered before Initialize runs. Loading the model
					// later needs the designer's types and the diagram types already added to the
					// store.
					string[] domains = new string[] { "Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel", "dorbevo.Modelling.Components.ComponentsDesignerDomainModel" };
					CodeGeneratorOptions options = new CodeGeneratorOptions();
					options.BlankLinesBetweenMembers = true;
					options.IndentString = "    ";
					options.VerbatimOrder = true;
					options.BracingStyle = "C";
					using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture)) {
						foreach (var dom in domains)
							languageProvider.GenerateCodeFromStatement(
								   new CodeExpressionStatement(
								   new CodeMethodInvokeExpression(
								   new CodeMethodReferenceExpression(
								   new CodeThisReferenceExpression(), "AddDomainModel"),
								   new CodeTypeOfExpression(dom))),
								writer, options);
					}
				}
		}

		/// <summary>
		/// Overridable layer for supporting diagram loading or not depending on the resulting Dsl's desiging mode.
		/// </summary>
		protected virtual bool LoadDiagramData { get { return true; } }

		/// <summary>
		/// Generates optional code after calling the InitializeTransformationBase.Initialize method.
		/// </summary>
		/// <param name="directiveName">The directive name.</param>
		/// <param name="codeBuffer">Code buffer to add code to.</param>
		/// <param name="languageProvider">.NET language-specific code generator.</param>
		/// <param name="requiresArguments">Arguments as exposed by RequiresProvidesDirectiveProcessor.DirectiveProcessorRequires.</param>
		/// <param name="providesArguments">Arguments as exposed by RequiresProvidesDirectiveProcessor.DirectiveProcessorProvides.</param>
		/// <seealso cref="RequiresProvidesDirectiveProcessor.GenerateTransformCode(System.String,System.Text.StringBuilder,System.CodeDom.Compiler.CodeDomProvider,System.Collections.Generic.IDictionary{System.String,System.String},System.Collections.Generic.IDictionary{System.String,System.String})"/>
		protected override void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments) {
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0) {
				var inputFileName = requiresArguments[requiresFileParameter];
				// update the output encoding based on the input file
				if (!String.IsNullOrEmpty(inputFileName) && File.Exists(inputFileName)) {
					// Generated output takes the encoding of the model file. This is skipped when
					// the file name is empty or the file does not exist, leaving the host's
					// encoding unchanged.
					this.Host.SetOutputEncoding(EncodingHelper.GetEncoding(inputFileName), false);
				}
				if (languageProvider != null) {
					// The transaction variable follows the same rule as the model field. The
					// default name gives "componentmodelTransaction". The finally block tests and
					// disposes this variable by name, so every generated reference to it must use
					// this string.
					string transactionName = providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Transaction";
					var transactionDecl = new CodeVariableDeclarationStatement(
						new CodeTypeReference(typeof(Transaction)),
						transactionName,
						new CodePrimitiveExpression(null));
					CodeMethodInvokeExpression modelLoadExpression;
					CodeMethodInvokeExpression enableDiagramRulesInvoke = null;
					CodeVariableDeclarationStatement diagramFileNameDeclaration = null;
					CodeAssignStatement diagramFileNameAssignment = null;
					var disposalCode = new CodeConditionStatement(
						new CodeBinaryOperatorExpression(
							new CodeVariableReferenceExpression(transactionName),
							System.CodeDom.CodeBinaryOperatorType.IdentityInequality,
							new CodePrimitiveExpression(null)),
						new CodeExpressionStatement(
								new CodeMethodInvokeExpression(
								new CodeVariableReferenceExpression(transactionName), "Dispose")));
					List<CodeStatement> tryCatchStatements = new List<CodeStatement>();
					var serResultDecl = new CodeVariableDeclarationStatement(
						"Microsoft.VisualStudio.Modeling.SerializationResult",
						"serializationResult",
						new CodeObjectCreateExpression("Microsoft.VisualStudio.Modeling.SerializationResult"));
					// Derived designers can override LoadDiagramData to load only the model. In
					// that case no diagram rules are enabled and no diagram file name is
					// generated.
					if (LoadDiagramData) {
						enableDiagramRulesInvoke = new CodeMethodInvokeExpression(
								new CodeMethodReferenceExpression(
								new CodeTypeReferenceExpression("ComponentsDesignerDomainModel"), "EnableDiagramRules"),
								new CodePropertyReferenceExpression(
								new CodeThisReferenceExpression(), "Store"));
						diagramFileNameDeclaration = new CodeVariableDeclarationStatement(
						"System.String",
						"TAComponentsdiagramFileName");
						// The diagram file is the model file name with ".diagram" appended. For
						// example, "Model.tac" is paired with "Model.tac.diagram".
						diagramFileNameAssignment = new CodeAssignStatement(
						new CodeVariableReferenceExpression("TAComponentsdiagramFileName"),
								new CodeBinaryOperatorExpression(
								new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
								CodeBinaryOperatorType.Add,
								new CodePrimitiveExpression(".diagram")));
						modelLoadExpression = new CodeMethodInvokeExpression(
								new CodeMethodReferenceExpression(
								new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(ComponentsDesignerSerializationHelper)), "Instance"),
								"LoadModelAndDiagram"),
							new CodeVariableReferenceExpression("serializationResult"),
							new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"),
							new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
							new CodeVariableReferenceExpression("TAComponentsdiagramFileName"),
							new CodePrimitiveExpression(null),
							new CodePrimitiveExpression(null));
					}
					else {
						modelLoadExpression = new CodeMethodInvokeExpression(
								new CodeMethodReferenceExpression(
								new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(typeof(ComponentsDesignerSerializationHelper)), "Instance"),
								"LoadModel"),
							new CodeVariableReferenceExpression("serializationResult"),
							new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"),
							new CodePrimitiveExpression(requiresArguments[requiresFileParameter]),
							new CodePrimitiveExpression(null),
							new CodePrimitiveExpression(null));
					}
					var modelRootAssignmentStatement = new CodeAssignStatement(
						new CodeFieldReferenceExpression(new CodeThisReferenceExpression(), providesArguments[providesModelParameter].ToLower(CultureInfo.InvariantCulture) + "Value"),
						modelLoadExpression);

					tryCatchStatements.Add(serResultDecl);
					// The load runs inside a "Load" transaction. Commit is reached only when
					// serialization did not fail; a failed result throws SerializationException
					// first. The finally block then disposes the transaction in both cases, so a
					// failed load is never committed.
					tryCatchStatements.AddRange(new CodeStatement[] {
						new CodeAssignStatement(
							new CodeVariableReferenceExpression(transactionName),
							new CodeMethodInvokeExpression(
								new CodePropertyReferenceExpression(
									new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Store"),
									"TransactionManager"),
								"BeginTransaction", new CodePrimitiveExpression("Load"), new CodePrimitiveExpression(true))),
								modelRootAssignmentStatement,
						new CodeConditionStatement(
							new CodePropertyReferenceExpression(
								new CodeVariableReferenceExpression("serializationResult"),
								"Failed"),
							new CodeThrowExceptionStatement(
							new CodeObjectCreateExpression(
								typeof(SerializationException),
								new CodeVariableReferenceExpression("serializationResult")))),
						new CodeExpressionStatement(new CodeMethodInvokeExpression(
							new CodeVariableReferenceExpression(transactionName), "Commit")) });

					// There are no catch clauses, so load failures propagate to the template host
					// after the transaction is disposed.
					var tryCatchFinallyStatement = new CodeTryCatchFinallyStatement(
						tryCatchStatements.ToArray(),
						new CodeCatchClause[0],
						new CodeStatement[] { disposalCode });
					// Generate code from validation step
					string validationFlags = requiresArguments[requiresValidationParameter];
					CodeMethodInvokeExpression validationCode = null;
					// Validation code is emitted only when the template passes a non-empty
					// Validation argument. The flag string is passed through to ValidateStore
					// unchanged.
					if (!string.IsNullOrEmpty(validationFlags))
						validationCode =
							new CodeMethodInvokeExpression(
								new CodeThisReferenceExpression(),
								"ValidateStore",
								new CodePrimitiveExpression(validationFlags),
								new CodePropertyReferenceExpression(new CodeThisReferenceExpression(), "Errors"));

					// Generate the code.
					CodeGeneratorOptions options = new CodeGeneratorOptions();
					options.BlankLinesBetweenMembers = true;
					options.IndentString = "    ";
					options.VerbatimOrder = true;
					options.BracingStyle = "C";
					using (StringWriter writer = new StringWriter(codeBuffer, CultureInfo.InvariantCulture)) {
						// The emitted order matters. Diagram rules are enabled on the store before
						// the model and diagram are loaded, and the diagram file variable is
						// declared and assigned before the load statement that reads it.
						if (enableDiagramRulesInvoke != null)
							languageProvider.GenerateCodeFromStatement(
								new CodeExpressionStatement(enableDiagramRulesInvoke),
								writer, options);
						if (diagramFileNameDeclaration != null) {
							languageProvider.GenerateCodeFromStatement(diagramFileNameDeclaration, writer, options);
							languageProvider.GenerateCodeFromStatement(diagramFileNameAssignment, writer, options);
						}
						languageProvider.GenerateCodeFromStatement(transactionDecl, writer, options);
						languageProvider.GenerateCodeFromStatement(tryCatchFinallyStatement, writer, options);
						// Validation is written after the try/finally block. It therefore runs
						// only once the load has committed without throwing.
						if (validationCode != null)
							languageProvider.GenerateCodeFromStatement(
								new CodeExpressionStatement(validationCode),
								writer, options);
					}
				}
			}
		}

		/// <summary>
		/// Callback used to apply post processing after all arguments to the directive processor have been closed
		/// and normalized.
		/// </summary>
		/// <param name="directiveName">The directive name.</param>
		/// <param name="requiresArguments">Arguments as exposed by RequiresProvidesDirectiveProcessor.DirectiveProcessorRequires.</param>
		/// <param name="providesArguments">Arguments as exposed by RequiresProvidesDirectiveProcessor.DirectiveProcessorProvides.</param>
		/// <seealso cref="RequiresProvidesDirectiveProcessor.GenerateTransformCode(System.String,System.Text.StringBuilder,System.CodeDom.Compiler.CodeDomProvider,System.Collections.Generic.IDictionary{System.String,System.String},System.Collections.Generic.IDictionary{System.String,System.String})"/>
		protected override void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments) {
			if (StringComparer.InvariantCultureIgnoreCase.Compare(directiveName, supportedDirectiveName) == 0) {
				// The file argument is resolved by the host, relative to the template, before any
				// code generation uses it. All later uses see this resolved path.
				requiresArguments[requiresFileParameter] = Host.ResolvePath(requiresArguments[requiresFileParameter]);
			}
		}

		/// <summary>
		/// Fixes up the imports.
		/// </summary>
		/// <returns>An array of text strings that represent imports required by the processor. The host will import
		/// the namespaces specified in the generated transformation class using the &lt;#@assembly#&gt; directive.</returns>
		public override string[] GetImportsForProcessingRun() {
			// These namespaces are added on top of the base imports so that hosted code can use
			// store, CodeDom and component model types without qualifying them.
			List<string> namespaces = new List<string>(base.GetImportsForProcessingRun());
			namespaces.Add("Microsoft.VisualStudio.Modeling");
			namespaces.Add("System.CodeDom.Compiler");
			namespaces.Add("dorbevo.Modelling.Components");
			return namespaces.ToArray();
		}

		/// <summary>
		/// Fixes up references.
		/// </summary>
		/// <returns>An array of text strings that represent assemblies that need to be loaded by the host before
		/// executing in this domain. The host will add a reference for them in the generated transformation class
		/// using the &lt;#@assembly#&gt; directive. The host will resolve the paths specified. The items may include
		/// macros of the form $(MacroName) which the host must resolve. Macro references must be valid macros as returned
		/// by the ITextTemplatingEngine GetMacros(String) method.</returns>
		public override string[] GetReferencesForProcessingRun() {
			List<string> assemblies = new List<string>(base.GetReferencesForProcessingRun());
			// This assembly, the diagrams assembly and the modelling store assembly are referenced
			// so that the generated class compiles against ComponentModel, Diagram and Store.
			assemblies.Add(this.GetType().Assembly.Location);
			assemblies.Add(typeof(Microsoft.VisualStudio.Modeling.Diagrams.Diagram).Assembly.Location);
			assemblies.Add(typeof(Microsoft.VisualStudio.Modeling.Store).Assembly.Location);
			return assemblies.ToArray();
		}

	}
	/// <summary>
	/// The concrete directive processor for the TAComponents modeling language. All code is contained in this
	/// class' base.
	/// </summary>
	public sealed class TAComponentsDirectiveProcessor : TAComponentsDirectiveProcessorBase {
		/// <summary>
		/// Initializes a new instance of the TAComponentsDirectiveProcessor class.
		/// </summary>
		public TAComponentsDirectiveProcessor() : base() { }
	}
}
