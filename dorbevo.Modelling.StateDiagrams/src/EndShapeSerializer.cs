using System;
using Microsoft.VisualStudio.Modeling;
using System.Collections.ObjectModel;
using System.Xml;
using System.Collections.Generic;
using System.Globalization;
using System.Xml.XPath;
using dorbevo.Modelling.StateDiagrams;

namespace dorbevo.Modelling.StateDiagrams
{
	/// <summary>
	/// Serializer for EndShape
	/// </summary>
	public class EndShapeSerializer : AbstractImageShapeSerializer
	{
		#region Constructor
		/// <summary>
		/// EndShape Serializer
		/// </summary>
		public EndShapeSerializer()
		{
		}
		#endregion

		#region not useMonikers
		//Specify if it derives from a class that has attribute useMonikers = "true"
		
		/// <summary>
		/// Xml tag name to write this element as
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "endShape"; }
		}
		#endregion

		#region useMonikers = "true"
		//Specify if it derives from a class that has attribute useMonikers = "true"
		
		/// <summary>
		/// Moniker -> Moniker Xml tag name, if retrieving an instance of
		/// [MonikerTagName] without specifying a containment qualifier is NOT supported.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "endShapeMoniker"; }
		}
		
		/// <summary>
		/// Moniker -> Moniker Id Xml attribute name, if retrieving an instance of
		///  [MonikerTagName] without specifying a containment qualifier is NOT supported.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "Id"; }
		}
		#endregion

		#region Reader methods
		/// <summary>
		///  Reads the EndShape element.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">EndShape instance</param>
		/// <param name="reader">Xml reader</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Check parameters
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			#endregion

			#region Read properties
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			#endregion

			#region Read elements
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);

				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						StateDiagramsSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			#endregion

			#region Skip the end tag
			SerializationUtilities.Skip(reader);
			#endregion
		}

		/// <summary>
		/// Tries to create an instance of this class from the current xml element in the reader.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="partition">Partition to create the element in</param>
		/// <returns>Returns a new instance of this type, or null if the instance cannot be created.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Check parameters
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException("partition");
			}
			#endregion

			#region Create instance if necessary
			ModelElement modelElement = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// The default serializer is used to construct the base DomainClass.
				if (string.Compare(tagName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
				#region Create instance
				modelElement = CreateInstance(serializationContext, reader, partition);
				#endregion
				}
				else
				{
					if (derivedClasses == null)
					{
						// Lazy construct the class lookup table
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// This is the default xml serializer. Use the Xml name to find out if a derived class of the base DomainClass needs to be constructed.
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(tagName, out derivedClass) && derivedClass != null)
					{
						// The xml tag is mapped to a derived class. Find the xml serializer for the derived class.
						EndShapeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as EndShapeSerializer;
						modelElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			// We cannot delegate to the default serializer if the xml tag does not match the name of the base domain class,
			// because the base serializer cannot construct derived classes. It just assuems everything it is asked to create
			// to be the base domain class.

			return modelElement;
			#endregion
		}

		#region CreateInstance methods
		#region CreateInstance for useMonikers = "false"
		/// <summary>
		/// Creates an instance of EndShape
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="partition">Partition to create the element in</param>
		/// <returns>Returns a new instance of the EndShape, or null if the instance
		/// cannot be created.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Guid id;
			string stringId = reader.GetAttribute("Id");
			try
			{
				if (String.IsNullOrEmpty(stringId))
				{
				// Id is optional, so just generate them when it is not specified
				id = Guid.NewGuid();
				StateDiagramsSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
				}
				else
				{
					id = new Guid(stringId);
				}
				return new EndShape(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
			}
			catch (ArgumentNullException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), stringId);
			}
			catch (FormatException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), stringId);
			}
			catch (OverflowException)
			{
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), stringId);
			}
			return null;
		}
		#endregion


		/// <summary>
		/// Construct a tag name -> classInfo lookup table for derived classes.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Get EndShape's descendants
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(EndShape.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClassesInfo = domainClassInfo.AllDescendants;
			if (derivedClassesInfo != null)
			{
				// Construct lookup tables
				foreach(DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{		
					Type implementationType = derivedClassInfo.ImplementationClass;
					// Only interested in serializing root DomainClasses
					if (!implementationType.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (serializer != null)
						{
							// Get the derived class's Xml tag name
							string tagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tagName))
							{
								// Add the tag name -> derived class info mapping.
								derivedClasses.Add(tagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}


		/// <summary>
		/// Dictionary containing the Xml tag name as the key and the derived class info as  the value.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		#region useMonikers = "true"
		/// <summary>
		/// Try to create an instance of the Moniker of this class's instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context in which the reader will operate.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="sourceRolePlayer">The model element the containment relationship source role is anchored to.</param>
		/// <param name="relDomainClassId">The domain class which the containment semantic will be created from</param>
		/// <param name="partition">Partition of the context in which the Moniker will be resolved</param>
		/// <returns>A moniker if it can be created {(MonikerTagName instance) or (instance of a derived element from system generated xml name)}. </returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Check parameters
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if (partition == null)
			{
				throw new System.ArgumentNullException("partition");
			}
			#endregion
			#region Create instance if necessary
			Moniker monikerInstance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;
				// The default serializer is used to construct the base domain class.
				if (string.Compare(tagName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					monikerInstance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
					{
						// Lazy construct the moniker name -> derived class info mapping.
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					// This is the default xml serializer. Use the Xml name to find out if a derived class needs to be constructed.
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(tagName, out derivedClass) && derivedClass != null)
					{
						// The xml tag is mapped to a derived class. Find the xml serializer for the derived class.
						EndShapeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as EndShapeSerializer;
						monikerInstance = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			// We cannot delegate to the default serializer if the xml tag does not match the name of the base domain class,
			// because the base serializer cannot construct derived classes. It just assuems everything it is asked to create
			// to be the base domain class.

			return monikerInstance;
			#endregion
		}

		/// <summary>
		/// Tries to create a moniker instance from the current Xml element in the reader.
		/// (MonikerTagName instance)
		/// Populates the moniker values.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader</param>
		/// <param name="sourceRolePlayer">The model element the containment relationship source role is anchored to. (Containing ContainingState from the base DomainClassInfo element)</param>
		/// <param name="relDomainClassId">The domain relationship it was created from (ContainingStateHasEndShapes found from Base DomainClassInfo DismainClassId)</param>
		/// <param name="partition">Partition to resolve in</param>
		/// <returns>Returns a new moniker to the EndShape element, or null if the instance cannot be created.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			string monikerValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerValue))
			{
				StateDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader,
				MonikerAttributeName);
				return null;
			}

			try
			{
				Guid monikerGuid = new Guid(monikerValue);
				monikerValue = monikerGuid.ToString("D", CultureInfo.CurrentCulture);
				Moniker monikerInstanceCreated = new Moniker(new MonikerKey(monikerValue, relDomainClassId, EndShape.DomainClassId, partition.Store), partition.Store);
				monikerInstanceCreated.Location = serializationContext.Location;
				IXmlLineInfo line = reader as IXmlLineInfo;
				if (line != null)
				{
					monikerInstanceCreated.Line = line.LineNumber;
					monikerInstanceCreated.Column = line.LinePosition;
				}
				return monikerInstanceCreated;
			}
			catch (FormatException)
			{
				// Invalid Guid string
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerValue);
				return null;
			}
			catch (OverflowException)
			{
				// Invalid Guid string
				StateDiagramsSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), monikerValue);
				return null;
			}
		}

		/// <summary>
		/// Construct a moniker name -> classInfo lookup table for derived classes.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Get EndShape's descendants
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(EndShape.DomainClassId);
			ReadOnlyCollection<DomainClassInfo> derivedClassesInfo = domainClassInfo.AllDescendants;
			if (derivedClassesInfo != null)
			{
				foreach (DomainClassInfo derivedClassInfo in derivedClassesInfo)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						// Get the derived class's Moniker tag name
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// Add the moniker name -> derived class info mapping.
							derivedClassMonikers.Add(monikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}

		/// <summary>
		/// Dictionary containing the Moniker name as the key and the derived class info as the value.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion

		#endregion

		#endregion

		#region Writer methods
		#region useMonikers = "true"
		/// <summary>
		/// Write a moniker to the Xml writer.
		/// Uses ContainingState as the containment qualifier:
		///  ContainingStateHasEndShapes
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">EndShape instance</param>
		/// <param name="writer">Xml writer</param>
		/// <param name="sourceRolePlayer">The model element the containment relationship source role is anchored to.</param>
		/// <param name="relSerializer">Serializer responsible for the containment relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Check parameters
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new System.ArgumentNullException("writer");
			}
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			if (relSerializer == null)
			{
				throw new System.ArgumentNullException("relSerializer");
			}
			#endregion

			string value = CalculateQualifiedName(serializationContext.Directory, element);
			#region Write element
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, value);
			writer.WriteEndElement();
			#endregion
		}
		#endregion

		#region useMonikers = "false"
		/// <summary>
		///  Writes the specified element
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Element to write</param>
		/// <param name="writer">Xml writer</param>
		/// <param name="rootElementSettings">Store element serialization information</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Check parameters
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			if (writer == null)
			{
				throw new System.ArgumentNullException("writer");
			}
			#endregion

			#region Write element
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(XmlTagName);
			}
			#endregion

			#region Root element attributes
			if (rootElementSettings != null)
			{
				if (rootElementSettings.Version != null)
				{
					writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
				}
			}
			#endregion

			#region Write Xml Id
			{
				writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
			}
			#endregion

			#region Write properties as attributes
			WritePropertiesAsAttributes(serializationContext, element, writer);
			#endregion

			#region Write elements
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			#endregion

			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculates a qualified name which uniquely identifies the element.
		/// (Moniker name in schema) (XmlTag name for moniker tags) (This should return an attribute to identify the moniker)
		/// </summary>
		/// <param name="directory">Xml serializer directory for the domain model this element belongs to.</param>
		/// <param name="element">The element to qualify.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check parameters
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			#endregion

			EndShape endShape = element as EndShape;
			return endShape.Id.ToString("D", CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Produces a string which represents the name of this moniker in the context of its containment relationship.
		/// Moniker (EndShape element) can be retrieved without specifying it's containment
		/// relationship, i.e. empty qualifier string.   (XmlTag name for moniker tags)
		/// </summary>
		/// <param name="directory">Xml serializer directory for the domain model this element belongs to.</param>
		/// <param name="element">The element to qualify.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Check parameters
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			#endregion


				return string.Empty;
		}
		#endregion
		#endregion
	}
}
