internal sealed class ProfileOptions {
    private string name;
    private string title;
    private bool enabled;
    private string path;

    public ProfileOptions(string name, string title, bool enabled) : 
            this(name, title, enabled, "") {
    }

    public ProfileOptions(string name, string title, bool enabled, string path) : 
            base() {
        this.SetName(name);
        this.SetTitle(title);
        this.SetEnabled(enabled);
        this.SetPath(path);
    }

    public string GetName() {
        return this.name;
    }

    private void SetName(string value) {
        this.name = value;
    }

    public string GetTitle() {
        return this.title;
    }

    private void SetTitle(string value) {
        this.title = value;
    }

    public bool IsEnabled() {
        return this.enabled;
    }

    private void SetEnabled(bool value) {
        this.enabled = value;
    }

    public string GetPath() {
        return this.path;
    }

    private void SetPath(string value) {
        this.path = value;
    }

    public string ToXml() {
        return string.Format("<ss><n>{0}</n><lc>{1}</lc><ic>{2}</ic><drag>{3}</drag></ss>", System.Security.SecurityElement.Escape(this.GetName()), System.Security.SecurityElement.Escape(this.GetTitle()), this.IsEnabled(), System.Security.SecurityElement.Escape(this.GetPath()));
    }
}
