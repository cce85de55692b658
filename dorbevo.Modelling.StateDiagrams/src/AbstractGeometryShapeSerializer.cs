using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Xml;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;

namespace dorbevo.Modelling.StateDiagrams
{
	#region AbstractGeometryShapeSerializer class

	/// <summary>
	/// Serializer for an abstract shape type: it never reads, writes or creates instances itself
	/// and only dispatches by XML tag to the serializers of concrete descendants.
	/// </summary>
	public class AbstractGeometryShapeSerializer : NodeShapeSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
		/// <summary>
		/// Initializes a new instance of <see cref="AbstractGeometryShapeSerializer"/> class.
		/// </summary>
		public AbstractGeometryShapeSerializer()
		{
		}
		#endregion

		#region XmlTagName
		/// <summary>
		///  Get the XML tag name to be used for instances of this element type.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get 
			{
				// An empty tag means no element is ever read as this type directly; only the
				// derived lookup table is used.
				return string.Empty;
			}
		}
		#endregion

		#region MonikerTagName
		/// <summary>
		///  Get the tag name to use for an element's moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get 
			{
				return string.Empty;
			}
		}

		#endregion

		#region MonikerAttributeName
		/// <summary>
		/// Get the XML attribute Name that should be used for this shape moniker
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion

		#region Read methods
		/// <summary>
		/// <see cref="DomainXmlSerializer.Read(SerializationContext, ModelElement, XmlReader)"/>
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Reading always goes through a concrete descendant's serializer, so this is never a
			// valid target.
			throw new NotSupportedException();
		}
		#endregion

		#region Instance creation
		/// <summary>
		/// <see cref="NodeShapeSerializer.TryCreateInstance(SerializationContext, XmlReader, Partition)"/>
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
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
			ModelElement newElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;

				if (derivedClasses == null)
				{
					// Built lazily on first use and cached; later descendants registered with the
					// directory are not picked up.
					ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				DomainClassInfo concreteTypeClassInfo;
				// Unknown tags return null instead of reporting an error, leaving the caller to
				// decide what to do.
				if (derivedClasses.TryGetValue(elementName, out concreteTypeClassInfo) && concreteTypeClassInfo != null)
				{
					// A concrete serializer of another type makes this cast null and the next line
					// throws.
					AbstractGeometryShapeSerializer concreteTypeSerializer = serializationContext.Directory.GetSerializer(concreteTypeClassInfo.Id) as AbstractGeometryShapeSerializer;
					newElement = concreteTypeSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return newElement;
		}

		/// <summary>
		/// Create a model element for a specific element type.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="reader">XmlReader.  Posistioned at the start of the element.</param>
		/// <param name="partition">The Partition in which the element should be created.</param>
		/// <returns>ModelElement</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// We should be trying to create an instance of a DomainClass that is NOT abstract
			throw new NotSupportedException();
		}

		/// <summary>
		/// Build a table to lookup derived element from XML tag.  This is used at deserialization time.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="domainDataDirectory">Reference to the DomainDataDirectory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Create a table mapping XML tag names to DomainClasses for each derived element.
			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(AbstractGeometryShape.DomainClassId);
			 
			 ReadOnlyCollection<DomainClassInfo> allDerivedClasses = baseClass.AllDescendants;

			 if (allDerivedClasses != null)
			 {
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					Type derivedType = derivedClass.ImplementationClass;
					// Abstract descendants are skipped because they cannot be instantiated; their
					// concrete subclasses appear in AllDescendants on their own.
					if (!derivedType.IsAbstract)
					{
						DomainClassXmlSerializer monikerAwareSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);

						if (monikerAwareSerializer != null)
						{
							string xmlTag = monikerAwareSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTag))
							{
								// Two concrete shapes with the same tag make Add throw, since
								// dictionary keys must be unique.
								derivedClasses.Add(xmlTag, derivedClass);
							}
						}
					}
				}
			 }
			}
		#endregion

		#region Moniker methods
		/// <summary>
		/// <see cref="NodeShapeSerializer.TryCreateMonikerInstance(SerializationContext, XmlReader, ModelElement, Guid, Partition)"/>
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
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
			Moniker shapeMoniker = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;

				if (derivedClassMonikers == null)
				{
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}

				DomainClassInfo concreteTypeClassInfo;
				if (derivedClassMonikers.TryGetValue(elementName, out concreteTypeClassInfo) && concreteTypeClassInfo != null)
				{
					AbstractGeometryShapeSerializer concreteTypeSerializer = serializationContext.Directory.GetSerializer(concreteTypeClassInfo.Id) as AbstractGeometryShapeSerializer;
					shapeMoniker = concreteTypeSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return shapeMoniker;
		}

		/// <summary>
		/// Construct a Moniker from the contextual parameters.
		/// Insert a dummy moniker in result if the specified moniker has invalid syntax.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="reader">XmlReader.  Posistioned at the start of the moniker</param>
		/// <param name="sourceRolePlayer">The ModelElement corresponding to this Moniker.</param>
		/// <param name="relDomainClassId">The GUID identifying the DomainClass of this shape</param>
		/// <param name="partition">The Partition in which the element should be created.</param>
		/// <returns>A Moniker or null.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Monikers are always serialized for base relationship shape serializers
			string monikerAttribute = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerAttribute))
			{
				//Missing Attribute
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);	return null;
			}
			try
			{
				// The moniker must be a GUID; any other text raises FormatException and is
				// reported below as an invalid value.
				Guid elementId = new Guid(monikerAttribute);
				// Do this to correct the error in the format of the guid read in from the xml
				monikerAttribute = elementId.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
				Moniker retVal = new Moniker( new MonikerKey(monikerAttribute, relDomainClassId, AbstractGeometryShape.DomainClassId, partition.Store), partition.Store);
				// Location, line and column are recorded so that a reference that later fails to
				// resolve can be reported at its place in the file.
				retVal.Location = serializationContext.Location;
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					retVal.Line = lineInfo.LineNumber;
					retVal.Column = lineInfo.LinePosition;
				}
				return retVal;
			}
			catch (FormatException)
			{
				// Invalid Attribute value
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerAttribute);return null;
		}
			catch (OverflowException)
			{
				// Invalid Attribute value
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerAttribute);return null;
			}
		}

		/// <summary>
		/// Build a table to lookup derived element Monikers from XML tag.  This is used at deserialization time.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="domainDataDirectory">Reference to the DomainDataDirectory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Abstract descendants are kept here, unlike the instance table; a duplicate moniker
			// tag makes Add throw.
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Create a table mapping XML moniker tag names to DomainClasses for each derived shape.
			DomainClassInfo baseClass = domainDataDirectory.GetDomainClass(AbstractGeometryShape.DomainClassId);
			 
			 ReadOnlyCollection<DomainClassInfo> derivedClasses = baseClass.AllDescendants;

			 if (derivedClasses != null)
			 {
				foreach (DomainClassInfo derivedClass in derivedClasses)
				{
						DomainClassXmlSerializer monikerAwareSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);

						if (monikerAwareSerializer != null)
						{
							string monikerTag = monikerAwareSerializer.MonikerTagName;
							if (!string.IsNullOrEmpty(monikerTag))
						{
							derivedClassMonikers.Add(monikerTag, derivedClass);
						}
					}
				}
			 }
			}

		/// <summary>
		/// Write a moniker for this element into client-supplied XmlWriter specifying a specific location for writing the element.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> object to pass around <see cref="T:DomainModelXSDSerializer"/> info.</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="sourceRolePlayer">The ModelElement corresponding to this Moniker.</param>
		/// <param name="relSerializer">The DomainRelationshipXmlSerializer of the shape to which element belongs.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Can't moniker a runtime only shape
			StateDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "AbstractGeometryShape");
		}

		/// <summary>
		/// <see cref="NodeShapeSerializer.Write(SerializationContext, ModelElement, XmlWriter)"/>
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Shapes of this abstract type are written only through their concrete serializers.
			throw new NotSupportedException();
			}
		#endregion

		#region Serializer helper methods
		/// <summary>
		/// <see cref="DomainClassXmlSerializer.CalculateQualifiedName(DomainXmlSerializerDirectory, ModelElement)"/>
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory ==  null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}

			// The qualified name is the shape Id in "D" form, matching the form
			// CreateMonikerInstance normalizes to; a non-shape element makes the cast null and
			// this throws.
			return (element as AbstractGeometryShape).Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// <see cref="DomainClassXmlSerializer.GetMonikerQualifier(DomainXmlSerializerDirectory, ModelElement)"/>
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			if (directory ==  null)
			{
				throw new ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new ArgumentNullException("element");
			}
			// Shapes have no qualifier, so their monikers are always the bare GUID.
			return string.Empty;
		}
		#endregion
	}
	#endregion // AbstractGeometryShapeSerializer class
}
