/*
 * Classes that XmlSerializer maps to the XML bodies of a SOAP client's article responses, all in
 * one XML namespace. SearchArticleResponse and ArrayOfArticle carry lists of Article.
 * UpdateArticleResponse wraps an ArticleResult, which holds an Id and an XML string.
 * UpdateArticleResponse1 carries an untyped result. Each class is partial, and every field is
 * exposed through a plain get/set property with no checks.
 */
namespace ArticleEditor.WebReferences.CreditPointData {
    
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.5.3752.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obnotec.example/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obnotec.example/", IsNullable=false)]
    public partial class SearchArticleResponse {
        
        /// <summary>
        /// Stays null when the response has no SearchArticleResult element.
        /// </summary>
        private Article[] searchArticleResultField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlArrayAttribute(Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("Article", IsNullable=false)]
        public Article[] SearchArticleResult {
            get {
                return this.searchArticleResultField;
            }
            set {
                this.searchArticleResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.5.3752.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obnotec.example/")]
    [global::System.Xml.Serialization.XmlRootAttribute("ArrayOfArticle", Namespace="http://www.obnotec.example/", IsNullable=false)]
    public partial class ArrayOfArticle {

        /// <summary>
        /// Stays null when the document has no Article elements.
        /// </summary>
        private Article[] articleField;

        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("Article", Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public Article[] Article {
            get {
                return this.articleField;
            }
            set {
                this.articleField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.5.3752.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obnotec.example/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obnotec.example/", IsNullable=false)]
    public partial class UpdateArticleResponse {
        
        private ArticleResult updateArticleResultField;
        
        /// <remarks/>
        public ArticleResult UpdateArticleResult {
            get {
                return this.updateArticleResultField;
            }
            set {
                this.updateArticleResultField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.5.3752.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.obnotec.example/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obnotec.example/", IsNullable=false)]
    public partial class ArticleResult {
        
        /// <summary>
        /// Defaults to 0 when the Id element is absent.
        /// </summary>
        private int idField;
        
        private string xMLField;
        
        /// <remarks/>
        public int Id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public string XML {
            get {
                return this.xMLField;
            }
            set {
                this.xMLField = value;
            }
        }
    }
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.5.3752.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.obnotec.example/")]
    [global::System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.obnotec.example/", IsNullable=false)]
    public partial class UpdateArticleResponse1 {
        
        private object updateArticleResultField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute(typeof(byte), Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
        [global::System.Xml.Serialization.XmlElementAttribute(typeof(object), Form=global::System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public object UpdateArticleResult {
            get {
                return this.updateArticleResultField;
            }
            set {
                this.updateArticleResultField = value;
            }
        }
    }
}
