/*
 * Checks saving and loading a method file through IOViewModelBase, using a small view model.
 * MethodViewModel forwards its properties to a ZoneModel and re-raises the model's change
 * notifications under the same names. Each change is therefore validated against the Range
 * attribute and marks the method as needing a save, unless a file is loading. Tests save to and
 * load from a temporary folder, and load a Default file from the default folder, logging errors on
 * that load under a Logs folder. They also compare a tolerant view model that keeps out-of-range
 * values with one that refuses files holding them.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.IO;
using Belrador.Logging;
using Belrador.MVVM.ViewModels.Base;
using Xunit;

namespace BelraRa.Tests.MVVM
{
    public class FileViewModelTests : IDisposable
    {
        private readonly string _Directory = Directory.CreateTempSubdirectory("belrara-mvvm-").FullName;

        public void Dispose() => Directory.Delete(_Directory, true);

        /// <summary>
        /// A method view model shaped like the program's: values forwarded to the model, a range
        /// on one of them, errors on loading the default file logged as OverrideSettings does.
        /// </summary>
        public class MethodViewModel : IOViewModelBase<DataModelPublishingTests.ZoneModel>
        {
            private DataModelPublishingTests.ZoneModel _Model;

            /// <summary>
            /// preventInvalidValues turns on refusing a file whose values fail validation; the
            /// strict test uses it.
            /// </summary>
            public MethodViewModel(string folder, bool preventInvalidValues = false)
            {
                DefaultExtension = "CTS";
                DefaultFolder = folder;
                if (preventInvalidValues)
                    PreventInvalidValuesOnFileLoad();
                // The model is set after the folder and extension, and the setter hooks the change
                // handler to it from the start.
                Model = new DataModelPublishingTests.ZoneModel();
                // Validates each property as it is raised, so a Setpoint outside 0 to 260 shows up
                // in HasErrors.
                PropertyChanged += (s, e) => ValidateProperty(e.PropertyName);
            }

            [Range(0, 260)]
            public double Setpoint { get => Model.Setpoint; set => Model.Setpoint = value; }
            public string Name { get => Model.Name; set => Model.Name = value; }

            public string LogFolder => Path.Combine(DefaultFolder, "Logs");

            protected override DataModelPublishingTests.ZoneModel Model
            {
                get => _Model;
                // Moves the change handler from the old model to the new one, so a model swapped
                // in keeps reaching the view model and the old one no longer does.
                set
                {
                    if (_Model != null) _Model.PropertyChanged -= Model_PropertyChanged;
                    _Model = value;
                    if (_Model != null) _Model.PropertyChanged += Model_PropertyChanged;
                }
            }

            public override void OnLoadDefaultFileException(Exception ex) => DebugLog.WriteToLog(LogFolder, ex);

            protected override void SetModelDefaultValues() => Model.SetDefaultValues();

            /// <summary>
            /// The view model's Setpoint and Name share the model's property names, so re-raising
            /// e.PropertyName also validates the matching view model property.
            /// </summary>
            private void Model_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
            {
                RaisePropertyChanged(e.PropertyName);
                // Changes made while a file loads do not count as unsaved edits.
                if (IsFileLoading) return;
                RequireSave = true;
                // The saved-at text is cleared because the method now differs from the file last
                // saved.
                FileSavedAt = string.Empty;
            }
        }

        private string PathOf(string name) => Path.Combine(_Directory, name);

        [Fact]
        public void AMethodSavedAndLoadedBackEqualsWhatWasSaved()
        {
            var saved = new MethodViewModel(_Directory) { Setpoint = 150, Name = "Desorb" };
            // Setting the values through the model marks the method unsaved, and a successful save
            // clears that.
            Assert.True(saved.RequireSave);
            Assert.True(saved.SaveToPath(PathOf("m.CTS")));
            Assert.False(saved.RequireSave);

            var loaded = new MethodViewModel(_Directory);
            string loadedName = null;
            loaded.FileLoaded += (s, fileName) => loadedName = fileName;

            Assert.True(loaded.LoadFromPath(PathOf("m.CTS")));
            Assert.Equal(150, loaded.Setpoint);
            Assert.Equal("Desorb", loaded.Name);
            // The values set while loading left RequireSave false.
            Assert.False(loaded.RequireSave);
            Assert.Equal(PathOf("m.CTS"), loadedName);
        }

        [Fact]
        public void TheDefaultFileIsLoadedAndWithoutItTheModelGetsItsDefaults()
        {
            var viewModel = new MethodViewModel(_Directory) { Setpoint = 99 };

            // There is no Default.CTS yet, so the load fails and the model gets its defaults: 99
            // is replaced by 30.
            Assert.False(viewModel.LoadDefaultFile());
            Assert.False(viewModel.IsFileLoaded);
            Assert.Equal(30, viewModel.Setpoint);

            // Another view model writes Default.CTS into the same folder, which is the default
            // folder of the first.
            new MethodViewModel(_Directory) { Setpoint = 170 }.SaveToPath(PathOf("Default.CTS"));
            Assert.True(viewModel.LoadDefaultFile());
            Assert.True(viewModel.IsFileLoaded);
            Assert.Equal(170, viewModel.Setpoint);
        }

        [Fact]
        public void AnErrorOnLoadingTheDefaultFileIsLoggedAndLeavesTheDefaults()
        {
            // Content that is not a method fails to load, and the error goes through
            // OnLoadDefaultFileException into the Logs folder.
            File.WriteAllText(PathOf("Default.CTS"), "not a method");
            var viewModel = new MethodViewModel(_Directory) { Setpoint = 99 };

            Assert.False(viewModel.LoadDefaultFile());

            Assert.Equal(30, viewModel.Setpoint);
            string log = File.ReadAllText(Assert.Single(Directory.GetFiles(viewModel.LogFolder)));
            Assert.Contains(nameof(InvalidOperationException), log);
        }

        [Fact]
        public void AFileThatCannotBeReadLeavesTheModelAndSaysWhy()
        {
            var viewModel = new MethodViewModel(_Directory) { Setpoint = 99 };

            // A missing file leaves Setpoint at 99 and gives a message naming the file.
            Assert.False(viewModel.LoadFromPath(PathOf("missing.CTS")));

            Assert.Equal(99, viewModel.Setpoint);
            Assert.Contains("missing.CTS", viewModel.FileErrorMessage);
        }

        [Fact]
        public void InvalidValuesInAFileAreKeptOutWhenTheViewModelPreventsThem()
        {
            // 400 is outside the range of 0 to 260, but it is saved as it stands.
            new MethodViewModel(_Directory) { Setpoint = 400 }.SaveToPath(PathOf("bad.CTS"));
            var tolerant = new MethodViewModel(_Directory);
            var strict = new MethodViewModel(_Directory, preventInvalidValues: true) { Setpoint = 120 };

            // The tolerant view model loads 400 and flags it; the strict one refuses the file,
            // keeps 120, reports no errors and names Setpoint in its message.
            Assert.True(tolerant.LoadFromPath(PathOf("bad.CTS")));
            Assert.True(tolerant.HasErrors);
            Assert.False(strict.LoadFromPath(PathOf("bad.CTS")));

            Assert.Equal(400, tolerant.Setpoint);
            Assert.Equal(120, strict.Setpoint);
            Assert.False(strict.HasErrors);
            Assert.Contains("Setpoint", strict.FileErrorMessage);
        }
    }
}
