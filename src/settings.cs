using System.Xml.Serialization;

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
[System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
public partial class settings {
    
    private string ipinterfaceField;
    
    private string portField;
    
    private string logdirField;
    
    private string logdaysField;
    
    private string loglevelField;
    
    private bool sftpField;
    
    private bool ftpsField;
    
    private bool ftpField;
    
    private settingsAllowed allowedField;
    
    private settingsBlocked blockedField;
    
    private bool promptForLicenseField;
    
    private string licenseKeyField;
    
    private string licenseTypeField;
    
    /// <remarks/>
    public string ipinterface {
        get {
            return this.ipinterfaceField;
        }
        set {
            this.ipinterfaceField = value;
        }
    }
    
    /// <remarks/>
    public string port {
        get {
            return this.portField;
        }
        set {
            this.portField = value;
        }
    }
    
    /// <remarks/>
    public string logdir {
        get {
            return this.logdirField;
        }
        set {
            this.logdirField = value;
        }
    }
    
    /// <remarks/>
    public string logdays {
        get {
            return this.logdaysField;
        }
        set {
            this.logdaysField = value;
        }
    }
    
    /// <remarks/>
    public string loglevel {
        get {
            return this.loglevelField;
        }
        set {
            this.loglevelField = value;
        }
    }
    
    /// <remarks/>
    public bool sftp {
        get {
            return this.sftpField;
        }
        set {
            this.sftpField = value;
        }
    }
    
    /// <remarks/>
    public bool ftps {
        get {
            return this.ftpsField;
        }
        set {
            this.ftpsField = value;
        }
    }
    
    /// <remarks/>
    public bool ftp {
        get {
            return this.ftpField;
        }
        set {
            this.ftpField = value;
        }
    }
    
    /// <remarks/>
    public settingsAllowed allowed {
        get {
            return this.allowedField;
        }
        set {
            this.allowedField = value;
        }
    }
    
    /// <remarks/>
    public settingsBlocked blocked {
        get {
            return this.blockedField;
        }
        set {
            this.blockedField = value;
        }
    }
    
    /// <remarks/>
    public bool promptForLicense {
        get {
            return this.promptForLicenseField;
        }
        set {
            this.promptForLicenseField = value;
        }
    }
    
    /// <remarks/>
    public string licenseKey {
        get {
            return this.licenseKeyField;
        }
        set {
            this.licenseKeyField = value;
        }
    }
    
    /// <remarks/>
    public string licenseType {
        get {
            return this.licenseTypeField;
        }
        set {
            this.licenseTypeField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public partial class settingsAllowed {
    
    private bool enabledField;
    
    private string[] IPAddressField;
    
    /// <remarks/>
    public bool enabled {
        get {
            return this.enabledField;
        }
        set {
            this.enabledField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("IPAddress", IsNullable=false)]
    public string[] IPAddress {
        get {
            return this.IPAddressField;
        }
        set {
            this.IPAddressField = value;
        }
    }
}

/// <remarks/>
[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.1432")]
[System.SerializableAttribute()]
[System.Diagnostics.DebuggerStepThroughAttribute()]
[System.ComponentModel.DesignerCategoryAttribute("code")]
[System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true)]
public partial class settingsBlocked {
    
    private bool enabledField;
    
    private string[] IPAddressField;
    
    /// <remarks/>
    public bool enabled {
        get {
            return this.enabledField;
        }
        set {
            this.enabledField = value;
        }
    }
    
    /// <remarks/>
    [System.Xml.Serialization.XmlArrayItemAttribute("IPAddress", IsNullable=false)]
    public string[] IPAddress {
        get {
            return this.IPAddressField;
        }
        set {
            this.IPAddressField = value;
        }
    }
}
