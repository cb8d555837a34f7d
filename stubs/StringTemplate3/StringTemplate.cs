/*
 * Stand-in for the StringTemplate 3 library (namespaces Antlr3.ST and Antlr.StringTemplate), which
 * no registry serves: only the members the compiler calls. Parsing and rendering are handed to
 * Antlr4.StringTemplate; a group is read from a group file written with angle-bracket
 * expressions (name(args) ::= <<...>>).
 */
using System;
using System.Collections.Generic;
using System.IO;
using ST4 = Antlr4.StringTemplate;

namespace Antlr3.ST
{
    /// <summary>One template instance with its attributes; ToString renders it.</summary>
    public class StringTemplate
    {
        private readonly ST4.Template _template;

        public StringTemplate(string template)
            : this(new ST4.Template(template, '<', '>'))
        {
        }

        internal StringTemplate(ST4.Template template)
        {
            _template = template;
        }

        /// <summary>Sets an attribute; a null value leaves it unset, as StringTemplate 3 does.</summary>
        public void SetAttribute(string name, object value)
        {
            if (value != null)
            {
                _template.Add(name, value);
            }
        }

        public override string ToString()
        {
            return _template.Render();
        }
    }

    /// <summary>A named set of templates, looked up by name.</summary>
    public class StringTemplateGroup
    {
        private readonly ST4.TemplateGroup _group;

        public StringTemplateGroup(string name, Type lexer)
            : this(new ST4.TemplateGroup('<', '>'))
        {
        }

        /// <summary>Reads a group file.</summary>
        public StringTemplateGroup(TextReader reader, Type lexer)
            : this(new ST4.TemplateGroupString("group", reader.ReadToEnd(), '<', '>'))
        {
        }

        private StringTemplateGroup(ST4.TemplateGroup group)
        {
            _group = group;
        }

        public StringTemplate GetInstanceOf(string name)
        {
            ST4.Template template = _group.GetInstanceOf(name);
            if (template == null)
            {
                throw new ArgumentException("Can't find template " + name);
            }
            return new StringTemplate(template);
        }

        public StringTemplate GetInstanceOf(string name, IDictionary<string, object> attributes)
        {
            StringTemplate template = GetInstanceOf(name);
            foreach (KeyValuePair<string, object> attribute in attributes)
            {
                template.SetAttribute(attribute.Key, attribute.Value);
            }
            return template;
        }
    }
}

namespace Antlr3.ST.Language
{
    /// <summary>Names the angle-bracket expression syntax of a group.</summary>
    public class AngleBracketTemplateLexer
    {
    }
}

namespace Antlr.StringTemplate
{
    /// <summary>The older namespace of the same classes.</summary>
    public class StringTemplate : Antlr3.ST.StringTemplate
    {
        public StringTemplate(string template)
            : base(template)
        {
        }
    }

    public class StringTemplateGroup : Antlr3.ST.StringTemplateGroup
    {
        public StringTemplateGroup(string name, Type lexer)
            : base(name, lexer)
        {
        }
    }
}

namespace Antlr.StringTemplate.Language
{
    public class AngleBracketTemplateLexer : Antlr3.ST.Language.AngleBracketTemplateLexer
    {
    }
}
