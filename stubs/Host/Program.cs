// Stands in for the host program that loads a security source: it does the host's part and no more.
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Vector.SecurityManagerConfigurator;
using Vector.SecuritySource;

static class Program
{
    [STAThread]
    static void Main()
    {
        var configurationManager = new ConfigurationManager();
        ISecuritySource securitySource = new SecuritySourceKeyPair(configurationManager);
        var template = securitySource.ProfileTemplate;
        Console.WriteLine("Profile template: " + template.Name);
        foreach (var type in template.ParameterTypes)
        {
            Console.WriteLine("Parameter type: {0} ({1})", type.Name, type.ContentType);
        }
        foreach (var parameter in template.Parameters)
        {
            Print(parameter, string.Empty);
        }
        Console.WriteLine("Migration items: " + ((ISecurityProfileTemplateMigration)template).GetMigrationItems().Count);
        ISecurityProfile profile = new SecurityProfile(template.Parameters);
        Console.WriteLine("MigrateProfile: " + template.MigrateProfile(ref profile));

        var userType = template.ParameterTypes.First(type => type.IsUserParameter);
        while (true)
        {
            var control = securitySource.CreateAddParameterUserControl(profile, null, userType);
            var view = (Control)control;
            using (var dialog = new Form { Text = "Add " + userType.Name })
            {
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(3, view.Bottom + 6) };
                var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Location = new Point(84, ok.Top) };
                dialog.ClientSize = new Size(view.Width, ok.Bottom + 6);
                dialog.Controls.AddRange(new Control[] { view, ok, cancel });
                dialog.AcceptButton = ok;
                dialog.CancelButton = cancel;
                control.ActivateOKButtonEvent += (sender, activate) => ok.Enabled = activate;
                if (dialog.ShowDialog() != DialogResult.OK)
                {
                    break;
                }
            }
            var keyPair = control.CreateProfileParameter();
            profile.Parameters.Add(keyPair);
            Console.Write("Added: ");
            Print(keyPair, string.Empty);
        }
        Console.WriteLine("Profile parameters:");
        foreach (var parameter in profile.Parameters)
        {
            Print(parameter, "  ");
        }
    }

    static void Print(IProfileParameter parameter, string indent)
    {
        Console.WriteLine("{0}{1}: {2}", indent, parameter.ParameterType.Name, parameter.ValueObject);
        foreach (var child in parameter.Children)
        {
            Print(child, indent + "  ");
        }
    }
}
