/*
 * Runs the external dfliconv2.bat with the given parameters on a background task, captures its
 * standard output and error into Log, and after a successful exit gathers the output files from
 * the work folder into ResultFiles. State guards against overlapping runs: ConvertAsync switches
 * it to Busy under a lock, and the task writes the final state as its last step. Cancel signals
 * the run's token, whose registered callback kills the process, and then waits until State leaves
 * Busy. A separate table of features per graphic mode answers IsFeatureSupported.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Alphaleonis.Win32.Filesystem;
using DfliConv2Gui.Converter.Enums;

namespace DfliConv2Gui.Converter {
    // ReSharper disable once ClassNeverInstantiated.Global
    internal sealed class Converter {
        // ------------------------------------------------
        // Constructor
        // ------------------------------------------------

        public Converter() {
            // Feature sets per graphic mode. The constructor fills _features from these so every
            // GraphicModes value except GeneralFLI can be looked up; GeneralFLI uses its own
            // arrays, chosen by color mode.
            var hiresFeatures = new [] {
                ConverterFeatures.Color0s,
                ConverterFeatures.Color1s
            };

            var hiresPlusFeatures = new [] {
                ConverterFeatures.Color0s,
                ConverterFeatures.Color1s,
                ConverterFeatures.XShifts
            };

            var hiresDfliFeatures = new [] {
                ConverterFeatures.Color0s,
                ConverterFeatures.Color1s,
                ConverterFeatures.XShifts
            };

            var multiFeatures = new [] {
                ConverterFeatures.Color0,
                ConverterFeatures.Color1s,
                ConverterFeatures.Color2s,
                ConverterFeatures.Color3
            };

            var multiPlusFeatures = new [] {
                ConverterFeatures.Color0s,
                ConverterFeatures.Color1s,
                ConverterFeatures.Color2s,
                ConverterFeatures.Color3s,
                ConverterFeatures.XShifts
            };

            var multiDfliFeatures = new [] {
                ConverterFeatures.Color0s,
                ConverterFeatures.Color1s,
                ConverterFeatures.Color2s,
                ConverterFeatures.Color3s,
                ConverterFeatures.XShifts
            };

            // Dictionary.Add throws on a duplicate key, so each mode must be registered exactly
            // once.
            _features.Add(GraphicModes.Hires, hiresFeatures);
            _features.Add(GraphicModes.HiresPlus, hiresPlusFeatures);
            _features.Add(GraphicModes.HiresDFLI, hiresDfliFeatures);
            _features.Add(GraphicModes.Multi, multiFeatures);
            _features.Add(GraphicModes.MultiPlus, multiPlusFeatures);
            _features.Add(GraphicModes.MultiDFLI, multiDfliFeatures);
        }

        // ------------------------------------------------
        // Public Types & Values
        // ------------------------------------------------
        
        public string Log { get; private set; }

        // ReSharper disable once MemberCanBePrivate.Global
        public ConversionResultFileTypes ResultFileType { get; private set; } = ConversionResultFileTypes.None;

        /// <summary>
        /// Cleared at the start of each run and filled only when a run ends Done; ResultFileType is
        /// set at the same point.
        /// </summary>
        public List<string> ResultFiles { get; private set; } = new List<string>();

        /// <summary>
        /// Starts as Done so the first ConvertAsync call is accepted. It stays Busy while a run is
        /// in progress, and the task sets it last.
        /// </summary>
        public ConverterStates State { get; private set; } = ConverterStates.Done;
        
        /// <summary>
        /// For GeneralFLI the answer depends on gfliColorMode, which must then be given; for any
        /// other mode it is ignored. For example, (GeneralFLI, Multi, Color3s) gives true, but
        /// (Multi, null, Color3s) gives false because multiFeatures holds Color3, not Color3s.
        /// </summary>
        public bool IsFeatureSupported(
                GraphicModes graphicMode, GeneralFliColorModes? gfliColorMode, ConverterFeatures feature) {
            if (graphicMode == GraphicModes.GeneralFLI)
                switch (gfliColorMode) {
                    case GeneralFliColorModes.Hires: return _generalFliHiresFeatures.Contains(feature);
                    case GeneralFliColorModes.Multi: return _generalFliMultiFeatures.Contains(feature);
                    // A null color mode is an error only for GeneralFLI.
                    case null: throw new ArgumentNullException(nameof(gfliColorMode));
                    default: throw new ArgumentOutOfRangeException(nameof(gfliColorMode), gfliColorMode, null);
                }

            // GeneralFLI never reaches this line; a mode that the constructor did not register
            // would throw KeyNotFoundException.
            return _features[graphicMode].Contains(feature);
        }

        // ------------------------------------------------
        // Private Fields
        // ------------------------------------------------

        private readonly object _lockObject = new object();
        
        /// <summary>
        /// Token of the current run's source, replaced on each ConvertAsync call.
        /// </summary>
        private CancellationToken _cancellationToken;
        /// <summary>
        /// Set while a run's task is in flight and cleared near its end; Cancel checks it to decide
        /// whether there is anything to cancel.
        /// </summary>
        private Task _task;
        /// <summary>
        /// The current converter process, also read by CancellationCallback on whichever thread
        /// triggers cancellation.
        /// </summary>
        private Process _process;
        private readonly Dictionary<GraphicModes, ConverterFeatures[]> _features = new Dictionary<GraphicModes, ConverterFeatures[]>();
        /// <summary>
        /// GeneralFLI feature sets, picked by color mode instead of through _features.
        /// </summary>
        private readonly ConverterFeatures[] _generalFliHiresFeatures = {ConverterFeatures.XShifts};
        private readonly ConverterFeatures[] _generalFliMultiFeatures = {ConverterFeatures.Color3s, ConverterFeatures.XShifts};
        private CancellationTokenSource _cancellationTokenSource;

        // ------------------------------------------------
        // Public Methods
        // ------------------------------------------------

        // ReSharper disable once MemberCanBePrivate.Global
        public string OutputPrgFilename => Path.Combine(Paths.WorkFolder, "output.prg");
        
        /// <summary>
        /// Returns null and does nothing if a run is already Busy; otherwise it clears old outputs
        /// and the log and returns the task that runs the converter. The test and the set of State
        /// share the lock, so two callers cannot both start a run.
        /// </summary>
        public Task ConvertAsync(string commandLineParameters) {
            // check and set converter state
            lock (_lockObject) {
                if (State == ConverterStates.Busy) return null;
                State = ConverterStates.Busy;
            }
            
            // delete output files
            if (File.Exists(OutputPrgFilename)) File.Delete(OutputPrgFilename);
            
            // Leftover bin files must go, because results are gathered at the end by this same
            // pattern and old ones would be reported as this run's output.
            foreach (var file in Directory.GetFiles(Paths.WorkFolder, "output_*.bin")) File.Delete(file);
            if (File.Exists(Paths.OutputImage)) File.Delete(Paths.OutputImage);
            ResultFiles.Clear();
            
            // delete stale log
            Log = null;

            // Made before the task starts, so a Cancel right after this call stops this run.
            _cancellationTokenSource = new CancellationTokenSource();
            _cancellationToken = _cancellationTokenSource.Token;

            // execute converter task
            _task = Task.Factory.StartNew(() => {
                    // prepare process
                    var batFile = Path.Combine(Paths.DfliConv2Folder, "dfliconv2.bat");

                    // Output is redirected so it can be captured for the log, which requires
                    // UseShellExecute to be false; the batch file runs from its own folder.
                    var processStartInfo = new ProcessStartInfo(batFile, commandLineParameters) {
                        RedirectStandardOutput = true,
                        RedirectStandardError = true,
                        UseShellExecute = false,
                        CreateNoWindow = true,
                        WorkingDirectory = Paths.DfliConv2Folder
                    };

                    // run process
                    try {
                        // If the start throws, _process is not assigned; the null branch below
                        // then marks the run Failed and leaves the Log text written in the catch.
                        _process = Process.Start(processStartInfo);
                    } catch (Win32Exception e) {
                        // A converter that cannot be started ends the run as Failed.
                        Log = batFile + " " + commandLineParameters + Environment.NewLine + e.Message;
                    }

                    // On cancel the callback kills the process, which then ends with a nonzero
                    // exit code. Registered after the start, so a cancel requested before it
                    // kills the process at once.
                    var cancellationRegistration = _cancellationToken.Register(CancellationCallback);
                    
                    // Kept local and copied to State only after ResultFiles is filled, so a caller
                    // that sees State leave Busy finds the results already in place.
                    ConverterStates newState;
                    
                    if (_process != null) {
                        // Both pipes are read while the process runs, so it never blocks on a
                        // full pipe.
                        var errorsTask = _process.StandardError.ReadToEndAsync();
                        // Standard output is read synchronously on this thread while standard
                        // error is read in the background; errorsTask.Result then waits for
                        // standard error to reach its end.
                        var output = _process.StandardOutput.ReadToEnd();
                        var errors = errorsTask.Result;
                        // Called after both streams have ended, so ExitCode can be read safely.
                        _process.WaitForExit();
                        
                        // Exit code 0 means Done even if a cancel came too late to kill the
                        // process. A nonzero code means Cancelled only when cancellation was
                        // requested, otherwise Failed; for example, exit code 1 with no cancel
                        // gives Failed.
                        newState = _process.ExitCode == 0
                                ? ConverterStates.Done
                                : _cancellationToken.IsCancellationRequested ? ConverterStates.Cancelled : ConverterStates.Failed;

                        // create log file
                        var logSb = new StringBuilder();
                            
                        // The log holds the command line, then standard output, then standard
                        // error, each added only if it is non-empty.
                        logSb.AppendLine(batFile + " " + commandLineParameters);
                            
                        if (!string.IsNullOrEmpty(output)) logSb.AppendLine(output);
                        if (!string.IsNullOrEmpty(errors)) logSb.AppendLine(errors);
                            
                        if (newState == ConverterStates.Cancelled) logSb.Append("Cancelled.");

                        Log = logSb.ToString();
                        
                        // Disposed and cleared so CancellationCallback no longer reaches this
                        // process.
                        _process.Dispose();
                        _process = null;
                    } else {
                        newState = ConverterStates.Failed;
                    }

                    _task = null;
                    
                    // After the registration is disposed, a later cancel no longer invokes the
                    // callback for this run.
                    cancellationRegistration.Dispose();
                    
                    // A prg result takes priority: if output.prg exists, only that file is listed;
                    // otherwise every output_*.bin file is listed, which may be none.
                    if (newState == ConverterStates.Done) {
                        if (File.Exists(OutputPrgFilename)) {
                            ResultFileType = ConversionResultFileTypes.Prg;
                            ResultFiles.Add(OutputPrgFilename);
                        } else {
                            ResultFileType = ConversionResultFileTypes.Bin;
                            ResultFiles.AddRange(Directory.GetFiles(Paths.WorkFolder, "output_*.bin"));   
                        }
                    }
                        
                    // update converter state
                    State = newState;
                }
            );

            return _task;
        }

        /// <summary>
        /// Does nothing when no process is set. Kill throws InvalidOperationException if the
        /// process has already exited, and that case is ignored.
        /// </summary>
        private void CancellationCallback() {
            try {
                _process?.Kill();
            } catch (InvalidOperationException) {}
        }
        
        /// <summary>
        /// Returns at once when no run task exists. Otherwise it requests cancellation and then
        /// blocks the calling thread, polling every 50 ms, until the task sets a state other than
        /// Busy.
        /// </summary>
        public void Cancel() {
            if (_task == null) return;

            _cancellationTokenSource.Cancel();

            while (State == ConverterStates.Busy) Thread.Sleep(50);
        }
    }
}
