/*
 * Serves as the XML serializer for ClassModelElement, but never reads or writes an element itself.
 * It dispatches to the serializers of descendant domain classes by XML tag name. TryCreateInstance
 * and TryCreateMonikerInstance each build a lookup table on first use. The table maps a tag name
 * to its DomainClassInfo, and creation is then handed to the matching descendant's serializer.
 * Qualified names and moniker qualifiers are found by recursing through the serializers of
 * embedding parents. Direct Read, Write and CreateInstance calls throw NotSupportedException.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Generic;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;

namespace dorbevo.Modelling.ClassDiagrams
{
	#region ClassModelElementSerializer
	public class ClassModelElementSerializer : NamedElementSerializer
	{
		public ClassModelElementSerializer()
		{
		}

		#region XmlTagName

		
		/// <summary>
		/// The lookup builders skip empty tag names, so this empty value adds no table entry for
		/// this serializer. Entries come only from descendant serializers that return a non-empty
		/// name.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion


		#region MonikerTagName

		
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
		/// CreateMonikerInstance reads the attribute named here. Because it runs on the
		/// descendant's serializer, that serializer's override decides which attribute is read.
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

		#region Read

		
		/// <summary>
		/// Elements are read only through descendant serializers chosen in TryCreateInstance.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			throw new NotSupportedException();
		}
		#endregion

		#region TryCreateInstance

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification="Suppression is OK here.")]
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


			ModelElement modelElement = null;
			// If the context has already failed, the reader is at end of file, or the reader is
			// not on an element, the method returns null and leaves the reader where it is.
			if (!serializationContext.Result.Failed && !reader.EOF)
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					string localName = reader.LocalName;
					// The table is built on the first element this serializer instance sees and is
					// reused for every later call.
					if(null == derivedClasses)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo dci = null;
					// A tag that matches no concrete descendant yields null rather than an error.
					if (derivedClasses.TryGetValue(localName, out dci) && dci != null)
					{
						// Casting to this class lets the protected CreateInstance override of the
						// descendant's serializer be reached.
						ClassModelElementSerializer ser = serializationContext.Directory.GetSerializer(dci.Id) as ClassModelElementSerializer;
						modelElement = ser.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return modelElement;
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			throw new System.NotSupportedException();
		}


		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Tags are compared with a case-sensitive, current-culture comparer. Dictionary.Add
			// throws ArgumentException if two descendants share a tag name.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo di = domainDataDirectory.GetDomainClass(ClassModelElement.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> list = di.AllDescendants;
			if(null != list)
			{
				foreach (DomainClassInfo domainClass in list)
				{
					Type implementationType = domainClass.ImplementationClass;
					// Abstract implementation classes are left out, so only instantiable classes
					// can be matched. The moniker table keeps abstract ones.
					if(!implementationType.IsAbstract)
					{
						DomainClassXmlSerializer ser = serializationContext.Directory.GetSerializer(domainClass.Id);
						if(null != ser)
						{
							string tagName = ser.XmlTagName;
							if(!string.IsNullOrEmpty(tagName))
							{
								derivedClasses.Add(tagName, domainClass);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Holds element tag name to descendant class, filled lazily by
		/// ConstructDerivedClassesLookupTable; stays null until then.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		#endregion

		#region TryCreateMonikerInstance

		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification="Suppression is OK here.")]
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


			Moniker moniker = null;
			// Takes the same early exits as TryCreateInstance, but matches the moniker tag names
			// instead of element tag names.
			if (!serializationContext.Result.Failed && !reader.EOF)
			{
				if (reader.NodeType == XmlNodeType.Element)
				{
					string localName = reader.LocalName;
					// This table is separate from derivedClasses because it is keyed by
					// MonikerTagName and includes abstract descendants.
					if(null == derivedClassMonikers)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					DomainClassInfo dci = null;
					if (derivedClassMonikers.TryGetValue(localName, out dci) && dci != null)
					{
						ClassModelElementSerializer ser = serializationContext.Directory.GetSerializer(dci.Id) as ClassModelElementSerializer;
						moniker = ser.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Reads and unescapes the moniker text. A missing or empty attribute is reported
			// through MissingMoniker and gives null instead of an exception.
			string monikerString = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			if (string.IsNullOrEmpty(monikerString))
			{
				ClassDiagramsSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;

			// The relationship's serializer turns the text into a Moniker aimed at the
			// ClassModelElement domain class. The file location and, when the reader exposes
			// IXmlLineInfo, the line and column are then stored on it, so the moniker carries its
			// source position.
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, ClassModelElement.DomainClassId, monikerString, partition.Store);
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;  
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo di = domainDataDirectory.GetDomainClass(ClassModelElement.DomainClassId);
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> list = di.AllDescendants;
			if(null != list)
			{
				foreach (DomainClassInfo domainClass in list)
				{
					DomainClassXmlSerializer ser = serializationContext.Directory.GetSerializer(domainClass.Id);
					if(null != ser)
					{
						string tagName = ser.MonikerTagName;
						if(!string.IsNullOrEmpty(tagName))
						{
							derivedClassMonikers.Add(tagName, domainClass);
						}
					}
				}
			}
		}
		/// <summary>
		/// Holds moniker tag name to descendant class, filled lazily by
		/// ConstructDerivedClassMonikersLookupTable.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion

		#region WriteMoniker

		
		/// <summary>
		/// Writes nothing and does not throw; it only records a CannotMonikerizeElement message in
		/// the context.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			ClassDiagramsSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ClassModelElement");
		}
		#endregion

		#region Write

		
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1061:DoNotHideBaseClassMethods", Justification="Suppression is OK here.")]
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			throw new NotSupportedException();
		}
        #endregion
		#region CalculateQualifiedName
		/// <summary>
		/// Builds a slash-separated path from the element's Name and its embedding parent's
		/// qualified name. For example, an element named B with no parent, or with a parent whose
		/// name is null or empty, gives "/B". A parent name P that IsFullyQualified accepts gives
		/// "P/B". Any other non-empty P gives "/P/B".
		/// </summary>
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

			ClassModelElement sourceElement = element as ClassModelElement;
			string elementName = sourceElement.Name;
            string parentQName = null;
            // The embedding parent's own serializer works out its qualified name, so the path
            // grows through each level of the embedding chain.
            ModelElement emb = DomainClassInfo.FindEmbeddingElement(sourceElement);
            if(null != emb)
            {
                DomainClassXmlSerializer parentSerializer = directory.GetSerializer(emb.GetDomainClass().Id);
                parentQName = parentSerializer.CalculateQualifiedName(directory, emb);
            }
            // Append qname of parent, if there is one
			return string.IsNullOrEmpty(parentQName)
                    ? String.Format(CultureInfo.CurrentCulture, "/{0}", elementName)
                    : SimpleMonikerResolver.IsFullyQualified(parentQName)
                        ? String.Format(CultureInfo.CurrentCulture, "{0}/{1}", parentQName, elementName)
                        : String.Format(CultureInfo.CurrentCulture, "/{0}/{1}", parentQName, elementName);
		}
		/// <summary>
		/// Passes the request to the embedding parent's serializer, so the qualifier comes from
		/// further up the embedding chain.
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

			ClassModelElement sourceElement = element as ClassModelElement;
			ModelElement emb = DomainClassInfo.FindEmbeddingElement(sourceElement);
            if(null != emb)
            {
                DomainClassXmlSerializer parentSerializer = directory.GetSerializer(emb.GetDomainClass().Id);
			    return parentSerializer.GetMonikerQualifier(directory, emb);
            }
			// An element with no embedding parent gets an empty qualifier.
			return string.Empty;
		}
		#endregion
	}
	#endregion

}
