/*
 * Turns the schema XML into Field objects keyed by id. ReadXmlForMap hands each field element of
 * the root to ReadField, which picks the Field class by the type attribute and then sets the id,
 * name and rules. Complex types recurse through ReadFields back into ReadField, so nested groups
 * are built depth first, and check types take their option lists from ReadOptions. Fields of
 * unknown type come back null and are dropped, along with everything nested inside them.
 */
using System.Xml.Linq;
using ToolBox.Domain.Schema.Fields;
using ToolBox.Domain.Schema.Options;
using ToolBox.Domain.Schema.Rules;

namespace ToolBox.Domain.Schema.Factory;

/// <summary>
/// Reads the category schema XML that the schema service returns:
/// <code>
/// &lt;itemRule&gt;
///   &lt;field id="catProp" name="类目属性" type="complex"&gt;
///     &lt;fields&gt;
///       &lt;field id="p-20000" name="品牌" type="singleCheck"&gt;
///         &lt;rules&gt;&lt;rule name="requiredRule" value="true"/&gt;&lt;/rules&gt;
///         &lt;options&gt;&lt;option displayName="其他" value="3246379"/&gt;&lt;/options&gt;
///       &lt;/field&gt;
///     &lt;/fields&gt;
///   &lt;/field&gt;
/// &lt;/itemRule&gt;
/// </code>
/// The root's field elements are keyed by id. type is input, singleCheck, multiCheck, complex or
/// multiComplex; a field of any other type is left out.
/// </summary>
public static class SchemaReader
{
    public static IDictionary<string, Field> ReadXmlForMap(string xml)
    {
        var map = new Dictionary<string, Field>();
        // Only the root's direct field children are read here; XDocument.Parse throws on malformed
        // XML.
        foreach (var element in XDocument.Parse(xml).Root.Elements("field"))
        {
            var field = ReadField(element);
            if (field != null && !string.IsNullOrEmpty(field.Id))
            {
                // A later field with the same id overwrites the earlier one, where Add would throw
                // instead.
                map[field.Id] = field;
            }
        }
        return map;
    }

    private static Field ReadField(XElement element)
    {
        Field field;
        // A missing type attribute casts to null and lands in the default branch.
        switch ((string)element.Attribute("type"))
        {
            case "input":
                field = new InputField();
                break;
            case "singleCheck":
                var singleCheckField = new SingleCheckField();
                singleCheckField.GetOptions().AddRange(ReadOptions(element));
                field = singleCheckField;
                break;
            case "multiCheck":
                var multiCheckField = new MultiCheckField();
                multiCheckField.GetOptions().AddRange(ReadOptions(element));
                field = multiCheckField;
                break;
            case "complex":
                var complexField = new ComplexField();
                complexField.GetFieldList().AddRange(ReadFields(element));
                field = complexField;
                break;
            case "multiComplex":
                var multiComplexField = new MultiComplexField();
                multiComplexField.GetFieldList().AddRange(ReadFields(element));
                field = multiComplexField;
                break;
            default:
                return null;
        }
        // The cast gives null for a missing id or name; nested fields keep a null Id, and only
        // top-level ones are skipped for it.
        field.Id = (string)element.Attribute("id");
        field.Name = (string)element.Attribute("name");
        // Rule elements from every rules child are collected in document order; a field with no
        // rules gets an empty list.
        field.GetRules().AddRange(element.Elements("rules").Elements("rule")
            .Select(x => new Rule { Name = (string)x.Attribute("name"), Value = (string)x.Attribute("value") }));
        return field;
    }

    private static IEnumerable<Field> ReadFields(XElement element)
    {
        // Select is lazy, but the caller's AddRange enumerates it at once, so the children are
        // read before the parent gets its id and name.
        return element.Elements("fields").Elements("field").Select(ReadField).Where(x => x != null);
    }

    private static IEnumerable<Option> ReadOptions(XElement element)
    {
        return element.Elements("options").Elements("option")
            .Select(x => new Option { DisplayName = (string)x.Attribute("displayName"), Value = (string)x.Attribute("value") });
    }
}
