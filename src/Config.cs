/*
 * Holds the window layouts of the main form and five dialogs plus the search settings, and stores
 * them as an XML file through XmlSerializer. Apply captures the current state from live forms,
 * Serialize writes it, and the static Deserialize reads a saved file back into a new instance.
 */
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace CsvEditor
{
    public class Config
    {
        //フォームレイアウト
        public FormLayout mainFormLayout;
        public FormLayout searchFormLayout;
        public FormLayout versionFormLayout;
        public FormLayout propertyFormLayout;
        public FormLayout insertFormLayout;
        public FormLayout deleteFormLayout;

        //検索情報
        public SearchInfo searchInfo;

        /// <summary>
        /// Reads from the forms rather than writing to them. Each FormLayout is built from a form's
        /// current bounds, and the search settings are taken by reference from the main form. Later
        /// changes to that SearchInfo object therefore show up in the next Serialize.
        /// </summary>
        public void Apply(Form1 mainForm, Form searchForm, Form versionForm, Form propertyForm, Form insertForm, Form deleteForm)
        {
            mainFormLayout = new FormLayout(mainForm);
            searchFormLayout = new FormLayout(searchForm);
            versionFormLayout = new FormLayout(versionForm);
            propertyFormLayout = new FormLayout(propertyForm);
            insertFormLayout = new FormLayout(insertForm);
            deleteFormLayout = new FormLayout(deleteForm);
            searchInfo = mainForm.SearchInfo;
        }

        //シリアライズ
        public void Serialize(string fileName)
        {
            //XmlSerializerオブジェクトを作成
            XmlSerializer serializer =
                new XmlSerializer(typeof(Config));
            // FileMode.Create overwrites any existing file, and only the public fields of this
            // class are written.
            using (FileStream fs = new FileStream(fileName, FileMode.Create))
            {
                //シリアル化し、XMLファイルに保存する
                serializer.Serialize(fs, this);
            }
        }

        //デシリアライズ
        public static Config Deserialize(string fileName)
        {
            //XmlSerializerオブジェクトを作成
            XmlSerializer serializer =
                new XmlSerializer(typeof(Config));
            // FileMode.Open throws if the file does not exist, so a missing file reaches the
            // caller as an exception.
            using (FileStream fs = new FileStream(fileName, FileMode.Open))
            {
                return (Config)serializer.Deserialize(fs);
            }
        }
    }
}
