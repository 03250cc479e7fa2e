/*
 * Hosts the actor editor window and its view model. Building the window creates the ViewModel,
 * whose constructor opens a file dialog at once. A .level file fills the list with editable
 * templates and keeps the level's entity elements for Next, which replaces the templates with one
 * copied node per entity. An .actors file loads its actors directly. Save writes the list to the
 * .actors file, and then the window closes.
 */
using System;
using System.Linq;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Xml;
using System.Windows.Forms;

namespace ActorFileCreation
{
    /// <summary>
    /// Interaction logic for Window1.xaml
    /// </summary>
    public partial class Window1
    {
        ViewModel viewModel;

        public Window1()
        {
            InitializeComponent();

            // The file dialog opens inside this constructor, before DataContext is set.
            viewModel = new ViewModel();

            this.DataContext = viewModel;
        }

        //for saving the actors file
        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Close is reached only if Save returns without throwing.
            viewModel.Save();
            this.Close();
        }

        //for moving based on the level file entries
        private void Button_NextClick(object sender, RoutedEventArgs e)
        {
            viewModel.Next();
        }
    }

    class ViewModel : DependencyObject
    {
        /// <summary>
        /// Holds the entity elements of a level, which Next walks, or the actor elements of an
        /// actors file.
        /// </summary>
        XmlNodeList entry;
        /// <summary>
        /// Where Save writes: the chosen .actors file, or the level path with .level replaced by
        /// .actors.
        /// </summary>
        string filename;

        //list containing entries for the list box to display
        public static readonly DependencyProperty MyActorListProperty = DependencyProperty.Register("MyActorList",
            typeof(ActorList), typeof(ViewModel), new UIPropertyMetadata(null));

        public ActorList MyActorList
        {
            get { return ((ActorList)GetValue(MyActorListProperty)); }
            set { SetValue(MyActorListProperty, value); }
        }

        //boolean describing how the entry is built from a ".level" or ".actors" file
        public static readonly DependencyProperty IsDefaultProperty = DependencyProperty.Register("IsDefault",
            typeof(bool), typeof(ViewModel), new UIPropertyMetadata(false));

        public bool IsDefault
        {
            get { return ((bool)GetValue(IsDefaultProperty)); }
            set { SetValue(IsDefaultProperty, value); }
        }

        public static readonly DependencyProperty IsNotDefaultProperty = DependencyProperty.Register("IsNotDefault",
            typeof(bool), typeof(ViewModel), new UIPropertyMetadata(false));

        public bool IsNotDefault
        {
            get { return ((bool)GetValue(IsNotDefaultProperty)); }
            set { SetValue(IsNotDefaultProperty, value); }
        }

        public ViewModel()
        {
            MyActorList = new ActorList();
            ReadFile();
        }

        //reads the file selected and builds either from a ".level" or ".actors"
        private void ReadFile()
        {
            try
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external resources such as a DTD are not fetched while
                // loading.
                xmlDoc.XmlResolver = null;

                OpenFileDialog dialog = new OpenFileDialog();

                if (dialog.ShowDialog() == DialogResult.OK)
                {
                    // EndsWith here is case-sensitive, so a .LEVEL file falls to the unknown-type
                    // branch. A cancelled dialog loads nothing and leaves both flags false.
                    if (dialog.FileName.EndsWith(".level"))
                    {
                        xmlDoc.Load(dialog.FileName);

                        // Drops the six characters of ".level", so track.level becomes
                        // track.actors.
                        filename = dialog.FileName.Substring(0, dialog.FileName.Length - 6) + ".actors";
                        // Finds entity elements at any depth in the level.
                        entry = xmlDoc.GetElementsByTagName("entity");
                        MyActorList.MakeDefault();
                        // Next is enabled only once a level has loaded.
                        IsDefault = true;
                    }
                    else if (dialog.FileName.EndsWith(".actors"))
                    {
                        // Set before loading; the catch clears it if loading or parsing an actor
                        // fails, though actors added before the failure stay in the list.
                        IsNotDefault = true;
                        IsDefault = false;
                        xmlDoc.Load(dialog.FileName);

                        filename = dialog.FileName;
                        entry = xmlDoc.GetElementsByTagName("actor");
                        foreach (XmlElement element in entry)
                        {
                            MyActorList.AddNode(element);
                        }
                    }
                    else
                        throw new Exception("Unknown file type");
                }
            }
            catch (Exception ex)
            {
                // An actors file that fails to load must not be saved over.
                IsNotDefault = false;
                System.Console.WriteLine(ex.Message);
            }
        }

        //Replaces the entries in the listbox with the ones the level file contains
        public void Next()
        {
            // The templates survive Clear in ActorList's static properties, along with any edits
            // made to them. Calling Next again rebuilds from the templates and drops edits made to
            // the previous copies. An entity without a name attribute makes GetNamedItem return
            // null, and the call throws.
            IsNotDefault = true;
            IsDefault = false;
            MyActorList.Clear();

            foreach (XmlNode element in entry)
            {
                string name = element.Attributes.GetNamedItem("name").InnerText;
                MyActorList.AddNode(name);
            }
        }

        //saves the actors in the list to a actors file
        public void Save()
        {
            XmlDocument doc = new XmlDocument();                                //document
            // Writes only the actors root first, replacing any earlier contents of the file. Close
            // ends the open element and releases the file so Load can read it back.
            XmlTextWriter tempWriter = new XmlTextWriter(filename, Encoding.UTF8);  //textwriter
            XmlElement newNode;
            XmlElement child;

            tempWriter.Formatting = Formatting.Indented;                    //Setting the format

            tempWriter.WriteStartElement("actors");             //Write the start element

            tempWriter.Close();

            doc.Load(filename);

            XmlNode root = doc.DocumentElement;

            // Each actor element gets its attributes, a collisionShape element holding an empty
            // element named after the shape, a body element and, when the behavior has a type, a
            // behavior element; this is the layout CreateNode reads back.
            foreach (ActorNode element in MyActorList)
            {
                newNode = doc.CreateElement("actor");
                root.AppendChild(newNode);
                element.actor.WriteActor(newNode);

                child = doc.CreateElement("collisionShape");
                newNode.AppendChild(child);
                child.AppendChild(doc.CreateElement(element.collision.ToString()));
                child = doc.CreateElement("body");
                newNode.AppendChild(child);
                element.body.WriteBody(child);

                if (!string.IsNullOrEmpty(element.behavior.type))
                {
                    child = doc.CreateElement("behavior");
                    newNode.AppendChild(child);
                    element.behavior.WriteBehavior(child);
                }
            }
            // Overwrites the root-only file with the full document.
            doc.Save(filename);
        }
    }
}
