/*
 * Lets the user pick, type or browse for the XML file a drawing list is loaded from or saved to,
 * then raises a load or save event with that path. InitData must run before use: it creates the
 * filter directory if needed and fills both combo boxes, with the standard file entry first. Each
 * button resolves the combo box text into a full path, stores it in LoadFileName or SaveFileName,
 * and passes it to the subscribers. The browse buttons only add and select an entry; the event
 * still waits for the Load or Save click.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using SelviNix.EvdaRo.AdvancedDrawingManager.Utilities;

namespace SelviNix.EvdaRo.AdvancedDrawingManager.Components
{
    public partial class SaveDrawingListComponet : UserControl
    {
        /// <summary>
        /// Hold the last resolved paths and stay empty until a Load or Save click has resolved one.
        /// </summary>
        private string _LoadFileName = "";
        private string _SaveFileName = "";

        public SaveDrawingListComponet()
        {
            InitializeComponent();
        }

        public string LoadFileName
        {
            get { return _LoadFileName; }
        }

        public string SaveFileName
        {
            get { return _SaveFileName; }
        }

        private DrawingListActionEventHandler _OnSaveDrawngList;
        public event DrawingListActionEventHandler OnSaveDrawngList
        {
            add { _OnSaveDrawngList += value; }
            remove { _OnSaveDrawngList -= value; }
        }

        private DrawingListActionEventHandler _OnLoadDarawinList;
        public event DrawingListActionEventHandler OnLoadDarawinList
        {
            add { _OnLoadDarawinList += value; }
            remove { _OnLoadDarawinList -= value; }
        }


        /// <summary>
        /// Returns full paths of the files in the filter directory, so the directory must exist
        /// (InitData creates it).
        /// </summary>
        public List<string> GetFiles()
        {
            return Directory.GetFiles(ADMGlobal.ModelFilterDirecory).ToList();
        }

        public void InitData()
        {
            if (!Directory.Exists(ADMGlobal.ModelFilterDirecory))
                Directory.CreateDirectory(ADMGlobal.ModelFilterDirecory);

            cbLoadFileName.Items.Clear();
            cbSaveFileName.Items.Clear();

            var filesList = GetFiles();
            // The standard file is always item 0 in both lists, and the selection below makes it
            // the default.
            cbLoadFileName.Items.Add(new DrawingFilterFileInfo(ADMGlobal.FilterStandartFileName));
            cbSaveFileName.Items.Add(new DrawingFilterFileInfo(ADMGlobal.FilterStandartFileName)); 
            if (filesList != null)
                foreach (string path in filesList)
                {
                    // Keeps the standard entry from being listed twice when a listed path equals
                    // the standard name.
                    if (path != ADMGlobal.FilterStandartFileName)
                    {
                        cbLoadFileName.Items.Add(new DrawingFilterFileInfo(path));
                        cbSaveFileName.Items.Add(new DrawingFilterFileInfo(path));
                    }
                }

            cbLoadFileName.SelectedIndex = 0;
            cbSaveFileName.SelectedIndex = 0;
        }

        private void bLoad_Click(object sender, EventArgs e)
        {
            // Nothing happens when the text is empty or no handler is attached, and LoadFileName
            // keeps its old value.
            if (cbLoadFileName.Text != "")
                if (_OnLoadDarawinList != null)
                {
                    // A selected list item gives its stored path directly.
                    if (cbLoadFileName.SelectedIndex >= 0)
                    {
                        _LoadFileName = ((DrawingFilterFileInfo)cbLoadFileName.SelectedItem).Path;                        
                    }
                    else
                    {
                        string file = cbLoadFileName.Text;
                        // Text with a backslash is taken as a path exactly as typed.
                        if (file.IndexOf("\\") >= 0)
                        {
                            _LoadFileName = cbLoadFileName.Text;
                        }
                        else
                        {
                            // Searching from four characters before the end matches only a
                            // trailing ".xml"; Math.Max keeps the start at 0 for shorter names.
                            // For example, "mylist" becomes "mylist.xml", while "a.xml" stays as
                            // it is.
                            if (file.IndexOf(".xml", Math.Max(file.Length - 4, 0)) < 0)
                                file = file + ".xml";
                            // The bare name is appended to the directory string with no separator
                            // added.
                            file = string.Format("{0}{1}", ADMGlobal.ModelFilterDirecory, file);
                            // Adding and selecting the new entry means a second click on the same
                            // name takes the selected-item branch.
                            cbLoadFileName.SelectedIndex = cbLoadFileName.Items.Add(new DrawingFilterFileInfo(file));
                            _LoadFileName = file;
                        }
                    }
                    _OnLoadDarawinList(this, _LoadFileName);
                }
        }

        /// <summary>
        /// Resolves the save path by the same steps as bLoad_Click, using the save combo box and
        /// raising OnSaveDrawngList.
        /// </summary>
        private void bSave_Click(object sender, EventArgs e)
        {
            if (cbSaveFileName.Text != "")
                if (_OnSaveDrawngList != null)
                {
                    if (cbSaveFileName.SelectedIndex >= 0)
                    {
                        _SaveFileName = ((DrawingFilterFileInfo)cbSaveFileName.SelectedItem).Path;
                    }
                    else
                    {
                        string file = cbSaveFileName.Text;
                        if (file.IndexOf("\\") >= 0)
                        {
                            _SaveFileName = cbSaveFileName.Text;
                        }
                        else
                        {
                            if (file.IndexOf(".xml", Math.Max(file.Length - 4, 0)) < 0)
                                file = file + ".xml";
                            file = string.Format("{0}{1}", ADMGlobal.ModelFilterDirecory, file);
                            cbSaveFileName.SelectedIndex = cbSaveFileName.Items.Add(new DrawingFilterFileInfo(file));
                            _SaveFileName = file;
                        }
                    }
                    _OnSaveDrawngList(this, _SaveFileName);
                }
        }

        private void bPathLoad_Click(object sender, EventArgs e)
        {
            // CheckFileExists makes the dialog accept only an existing file.
            OpenFileDialog od = new OpenFileDialog
                                    {
                                        CheckFileExists = true,
                                        AddExtension = true,
                                        InitialDirectory = ADMGlobal.ModelFilterDirecory,
                                        Filter = "XML файлы (*.xml)|*.xml"
                                    };

            if (od.ShowDialog() == DialogResult.OK)
            {
                // A chosen path is added even if already listed, so the same file can appear
                // twice.
                cbLoadFileName.SelectedIndex = cbLoadFileName.Items.Add(new DrawingFilterFileInfo(od.FileName));
            }
            od.Dispose();
        }

        private void bPathSave_Click(object sender, EventArgs e)
        {
            // DefaultExt gives a name typed without an extension the ".xml" ending.
            SaveFileDialog sd = new SaveFileDialog
                                    {
                                        InitialDirectory = ADMGlobal.ModelFilterDirecory,
                                        Filter = "XML файлы (*.xml)|*.xml",
                                        DefaultExt = "xml"
                                    };
            if (sd.ShowDialog() == DialogResult.OK)
            {
                cbSaveFileName.SelectedIndex = cbSaveFileName.Items.Add(new DrawingFilterFileInfo(sd.FileName));
            }
            sd.Dispose();
        }
    }
}
