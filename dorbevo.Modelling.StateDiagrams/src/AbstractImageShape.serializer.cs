using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using dorbevo.Modelling.StateDiagrams;


namespace dorbevo.Modelling.StateDiagrams
{
	#region AbstractImageShape

	/// <summary>
	/// Serializer class for AbstractImageShape.
	/// </summary>
	public class AbstractImageShapeSerializer : global::Microsoft.VisualStudio.Modeling.Diagrams.ImageShapeSerializer
	{
		/// <summary>
		/// Maps the tag of each non-abstract descendant of AbstractImageShape to its domain class.
		/// It is built on first use.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses = null;
		/// <summary>
		/// Maps descendant moniker tags to domain classes. Abstract descendants are not filtered
		/// out.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers = null;

		#region Serialization methods

		#region IDomainClassXmlSerializer props
		/// <summary>
		/// Get the XML tag name.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// With an empty tag, this class is never matched directly. Every descendant table
				// built above skips it, because empty tags are excluded.
				return string.Empty;
			}
		}
		/// <summary>
		/// Get the Moniker tag name.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		/// <summary>
		/// Get the Moniker attribute name.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is empty, so the attribute read by CreateMonikerInstance here depends on a
				// derived serializer overriding it.
				return string.Empty;
			}
		}
		#endregion

		#region Deserialization methods

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Deserializtion target.</param>
		/// <param name="reader">The reader the moniker is initialized from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader)
		{
			// Not supported make it abstract
			throw (new NotSupportedException());
		}

		/// <summary>
		/// The directory calls this virtual function to create element instance based 
		/// on the XML tag read from the stream. The specified partition is the default partition.
		/// If derived classes were specified for this serializer, it will try to find 
		/// the appropriate serializer for the tag and call the CreateInstance() on it. derived classes is initialized
		/// first time this function is called.
		/// </summary>
		/// <param name="serializationContext"> Serialization context.</param>
		/// <param name="reader">Xml reader to read in new state data that will be used to 
		/// discern the correct derived type of the element to return.</param>
		/// <param name="partition">Partition in which the element will be created. The default partition
		/// can be obtained through DomainModel.GetDefaultPartition.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}

			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			ModelElement createdElement = null;
			// There is no check against its own tag. Every element is resolved only through the
			// descendant table.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string tagName = reader.LocalName;

				// Built once per serializer instance, from the first call's directory.
				if (derivedClasses == null)
				{
					// Initialize the lookup table only once.
					this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				DomainClassInfo derivedClassInfo = null;
				// A tag not in the table returns null, so another serializer can be tried.
				if (derivedClasses.TryGetValue(tagName, out derivedClassInfo) && (derivedClassInfo != null))
				{
					// Serializers registered for descendants are expected to derive from
					// AbstractImageShapeSerializer.
					AbstractImageShapeSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as AbstractImageShapeSerializer;
					createdElement = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}

			return createdElement;
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The reader the instance is initialized from.</param>
		/// <param name="partition">Partition where the instance is being created.</param> 
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition)
		{
			// Not supported make it abstract
			throw (new NotSupportedException());
		}

		/// <summary>
		/// Initialize derivedClasses table. Key is the xml tag for each
		/// derived class and Value is the associated DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">The data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Find the domain class.
			DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(AbstractImageShape.DomainClassId);
			System.Diagnostics.Debug.Assert(thisDomainClass != null);

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = thisDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					Type implementationClass = derivedDomainClass.ImplementationClass;
					// Abstract descendants are skipped because CreateInstance could not build
					// them.
					if (!implementationClass.IsAbstract)
					{
						// Find the corresponding serializer for the type.
						DomainClassXmlSerializer correspondingSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);

						if (correspondingSerializer != null)
						{
							// Get its tag name.
							string tagName = correspondingSerializer.XmlTagName;
							// An empty tag is excluded. A duplicate tag makes Add throw
							// ArgumentException.
							if (!string.IsNullOrEmpty(tagName))
							{
								// Add the tag and domain class to the lookup table.
								derivedClasses.Add(tagName, derivedDomainClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// The directory calls this virtual function to create a Moniker instance based 
		/// on the XML tag read from the stream. The specified partition is the default partition.
		/// If derived classes were specified for this serializer, it will try to find 
		/// the appropriate serializer for the tag and call the CreateMonikerInstance() on it.
		/// derivedClassMonikers are initialized first time this function is called.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Xml reader to read in new state data that will be used to 
		/// discern the correct derived type of the element to return.</param>
		/// <param name="sourceRolePlayer">Source role player element for the purposes of monikerization.</param>
		/// <param name="relDomainClassId">Id of the relationship domain class in the parent serializer.</param>
		/// <param name="partition">Partition in which the Moniker will be created. The default partition
		/// can be obtained through EnumTarget.DefaultPartition.</param>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}

			if (reader == null)
			{
				throw new ArgumentNullException("reader");
			}

			if (sourceRolePlayer == null)
			{
				throw new ArgumentNullException("sourceRolePlayer");
			}

			if (partition == null)
			{
				throw new ArgumentNullException("partition");
			}

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string tagName = reader.LocalName;

				// Built once, on the first call that reaches this point.
				if (derivedClassMonikers == null)
				{
					// Initialize the lookup table only once.
					this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				DomainClassInfo derivedClassInfo = null;
				if (derivedClassMonikers.TryGetValue(tagName, out derivedClassInfo) && (derivedClassInfo != null))
				{
					AbstractImageShapeSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as AbstractImageShapeSerializer;
					moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}

			return moniker;
		}

		/// <summary>
		/// Read a Moniker and create new instance of a AbstractImageShapeMoniker
		/// in the given partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The reader the moniker is initialized from.</param>
		/// <param name="sourceRolePlayer">Source role player element for the purposes of monikerization.</param>
		/// <param name="relDomainClassId">Id of the relationship domain class in the parent serializer.</param>
		/// <param name="partition">Partition where the Moniker from Instance is being created.</param> 
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The attribute named by MonikerAttributeName is unescaped, then parsed as a Guid. An
			// empty value is reported as a missing moniker.
			string idOfTargetRef = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(idOfTargetRef))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			try
			{
				Guid idOfTarget = new Guid(idOfTargetRef);
				// The Guid is normalised to the "D" form, so the key matches the text produced by
				// CalculateQualifiedName.
				idOfTargetRef = idOfTarget.ToString("D", CultureInfo.CurrentCulture);
				// The key is typed with the AbstractImageShape class id, not the id of the
				// concrete descendant.
				MonikerKey key = new MonikerKey(idOfTargetRef, relDomainClassId, AbstractImageShape.DomainClassId, partition.Store);
				Moniker moniker = new Moniker(key, partition.Store);

				// The file location and line position are kept for reporting an unresolved
				// reference.
				moniker.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					moniker.Line = lineInfo.LineNumber;
					moniker.Column = lineInfo.LinePosition;
				}

				return moniker;
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idOfTargetRef);
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), idOfTargetRef);
			}
			return null;
		}

		/// <summary>
		/// Initialize derivedClassMonikers table. Key is the Moniker xml tag for each
		/// derived class and Value is the associated DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">The data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Find the domain class.
			DomainClassInfo thisDomainClass = domainDataDirectory.GetDomainClass(AbstractImageShape.DomainClassId);
			System.Diagnostics.Debug.Assert(thisDomainClass != null);

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = thisDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedDomainClass in allDescendants)
				{
					// Find the corresponding serializer for the type.
					DomainClassXmlSerializer correspondingSerializer = serializationContext.Directory.GetSerializer(derivedDomainClass.Id);

					if (correspondingSerializer != null)
					{
						// Get its moniker tag name.
						string tagName = correspondingSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							// Add the tag and domain class to the lookup table.
							derivedClassMonikers.Add(tagName, derivedDomainClass);
						}
					}
				}
			}
		}
		#endregion

		#region Serialization methods

		/// <summary>
		/// Reports that an AbstractImageShape cannot be written as a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The AbstractImageShape instance to serialize out.</param>
		/// <param name="writer">XmlWriter to write XML data for the instance into.</param>
		/// <param name="sourceRolePlayer">Source role player element for the purposes of monikerization.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Only a message is reported. No XML is written for the reference.
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "AbstractImageShape");
		}

		/// <summary>
		/// Not supported.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The AbstractImageShape instance to serialize out.</param>
		/// <param name="writer">XmlWriter to write XML data for the instance into.</param>
		/// <param name="rootElementSettings">Notation of the root element of the model. May be null.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Not supported make it abstract
			throw (new NotSupportedException());
		}
		#endregion

		#region Name resolution methods
		/// <summary>
		/// Calculates the qualified instance name for the referenced element.
		/// </summary>
		/// <param name="directory">The domain manager which can be used to convert from a domain data type to an XML schema data type.</param>
		/// <param name="element">The Instance for which the reference value is calculated.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}

			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			// The element is expected to be an AbstractImageShape, because the cast result is used
			// without a null check.
			AbstractImageShape instance = element as AbstractImageShape;

			// Return qualified instance name.
			return instance.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Calculates the qualifier for the referenced Moniker.
		/// <param name="directory">The domain manager which can be used to grab the appropriate serializer for the given element.</param>
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory == null)
			{
				throw new ArgumentNullException("directory");
			}

			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			// No qualifier for AbstractImageShape.
			return string.Empty;
		}
		#endregion
		#endregion
	}
	#endregion
}
