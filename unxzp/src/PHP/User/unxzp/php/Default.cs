namespace PHP.User.unxzp.php {
    using System;
    using PHP;
    using System.ComponentModel;
    using System.Collections;
    using PHP.Core;
    using PHP.Library;
    
    /// <summary>
    /// Compiled version of Default.php.
    /// </summary>
    [Script(127862570718281250L)]
    public sealed class Default: IPhpScript {
        /// <summary>
        /// Script main code.
        /// </summary>
        public static object Main(PHP.Core.ScriptContext context, IDictionary variables, PhpObject self, RuntimeTypeHandle includer, bool isMain) {
            // declares types and functions of this script:
            Declare(context);
        
            // the script's direct code:
            PhpConstants.Define("XZPVERSION", "1.0");

            headerMsg(context);
            
            // argc counts the program name, so a value of 1 means no archive path was given.
            if(PhpComparer.Default.CompareEq(Operators.GetVariable((IDictionary)variables, "argc"), 1)) {
                context.Echo("Usage:\r\n");
                context.Echo("unxzp <filename>\r\n");
                context.Echo(" - Extracts XZP file to a directory.\r\n");
                context.Die(null);
            }
            
            // Only the first argument is used; any further arguments are ignored.
            Operators.SetVariable((IDictionary)variables, "file", PhpVariable.Copy(Operators.GetItem(Operators.GetVariable((IDictionary)variables, "argv"), 1, Operators.GetItemKinds.Get), CopyReason.Unspecified));
            
            Operators.SetVariable((IDictionary)variables, "path", PhpPath.GetInfo(PHP.Core.Convert.ObjectToString(Operators.GetVariable((IDictionary)variables, "file"))));
            
            PhpVariables.Print(Operators.GetVariable((IDictionary)variables, "path"));
            
            if(!PhpFile.Exists(Core.Convert.ObjectToString(Operators.GetVariable((IDictionary)variables, "file")))) context.Die("File does not exist.");
            
            // The output folder is a sibling of the archive, named after it with ".xzp" removed,
            // for example "data/game.xzp" gives "data/game/". The match is case-sensitive, so
            // "GAME.XZP" keeps its suffix. The trailing slash lets entry names be appended
            // directly.
            Operators.SetVariable((IDictionary)variables, "outdir", Operators.Concat(new object[] { PhpPath.GetDirectory(Core.Convert.ObjectToString(Operators.GetVariable((IDictionary)variables, "file"))), "/", PhpStrings.Replace(".xzp", "", PhpPath.GetBase(Core.Convert.ObjectToString(Operators.GetVariable((IDictionary)variables, "file")))), "/" }));
            
            // The result is ignored, so an existing folder from an earlier run does not stop
            // extraction.
            PhpDirectory.MakeDirectory(Core.Convert.ObjectToString(Operators.GetVariable((IDictionary)variables, "outdir")));
            
            // A failed open stores false rather than a resource, and every later read then raises
            // an invalid-cast warning.
            Operators.SetVariable((IDictionary)variables, "xzpfile", (object)PhpFile.Open(Core.Convert.ObjectToString(Operators.GetVariable((IDictionary)variables, "file")), "rb") ?? false);
            
            // The header is read as consecutive 4-byte integers from offset 0. These blocks must
            // stay in this order because each read advances the file position.
            object _tmp10;
            _tmp10 = (NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")));
            _tmp10 = PhpVariable.Copy(_tmp10, CopyReason.Unspecified);
            object _tmp8;
            _tmp8 = (_tmp10);
            object _tmp11;
            _tmp11 = (_tmp8);
            object _tmp12;
            _tmp12 = (Operators.GetVariableUnchecked((IDictionary)variables, "header"));
            Operators.SetItem(_tmp11, "ID", ref _tmp12);
            Operators.SetVariable((IDictionary)variables, "header", _tmp12);
            
            object _tmp14;
            _tmp14 = (NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")));
            _tmp14 = PhpVariable.Copy(_tmp14, CopyReason.Unspecified);
            object _tmp13;
            _tmp13 = (_tmp14);
            object _tmp17;
            _tmp17 = (_tmp13);
            object _tmp18;
            _tmp18 = (Operators.GetVariableUnchecked((IDictionary)variables, "header"));
            Operators.SetItem(_tmp17, "Unknown", ref _tmp18);
            Operators.SetVariable((IDictionary)variables, "header", _tmp18);
            
            object _tmp20;
            _tmp20 = (NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")));
            _tmp20 = PhpVariable.Copy(_tmp20, CopyReason.Unspecified);
            object _tmp19;
            _tmp19 = (_tmp20);
            object _tmp23;
            _tmp23 = (_tmp19);
            object _tmp24;
            _tmp24 = (Operators.GetVariableUnchecked((IDictionary)variables, "header"));
            Operators.SetItem(_tmp23, "NumFiles", ref _tmp24);
            Operators.SetVariable((IDictionary)variables, "header", _tmp24);
            
            object _tmp26;
            _tmp26 = (NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")));
            _tmp26 = PhpVariable.Copy(_tmp26, CopyReason.Unspecified);
            object _tmp25;
            _tmp25 = (_tmp26);
            object _tmp29;
            _tmp29 = (_tmp25);
            object _tmp30;
            _tmp30 = (Operators.GetVariableUnchecked((IDictionary)variables, "header"));
            Operators.SetItem(_tmp29, "NumFilesText", ref _tmp30);
            Operators.SetVariable((IDictionary)variables, "header", _tmp30);
            
            object _tmp32;
            _tmp32 = (NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")));
            _tmp32 = PhpVariable.Copy(_tmp32, CopyReason.Unspecified);
            object _tmp31;
            _tmp31 = (_tmp32);
            object _tmp35;
            _tmp35 = (_tmp31);
            object _tmp36;
            _tmp36 = (Operators.GetVariableUnchecked((IDictionary)variables, "header"));
            Operators.SetItem(_tmp35, "Unknown2", ref _tmp36);
            Operators.SetVariable((IDictionary)variables, "header", _tmp36);
            
            object _tmp38;
            _tmp38 = (NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")));
            _tmp38 = PhpVariable.Copy(_tmp38, CopyReason.Unspecified);
            object _tmp37;
            _tmp37 = (_tmp38);
            object _tmp41;
            _tmp41 = (_tmp37);
            object _tmp42;
            _tmp42 = (Operators.GetVariableUnchecked((IDictionary)variables, "header"));
            Operators.SetItem(_tmp41, "Unknown3", ref _tmp42);
            Operators.SetVariable((IDictionary)variables, "header", _tmp42);
            
            object _tmp44;
            _tmp44 = (NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")));
            _tmp44 = PhpVariable.Copy(_tmp44, CopyReason.Unspecified);
            object _tmp43;
            _tmp43 = (_tmp44);
            object _tmp47;
            _tmp47 = (_tmp43);
            object _tmp48;
            _tmp48 = (Operators.GetVariableUnchecked((IDictionary)variables, "header"));
            Operators.SetItem(_tmp47, "NumFileNames", ref _tmp48);
            Operators.SetVariable((IDictionary)variables, "header", _tmp48);
            
            object _tmp50;
            _tmp50 = (NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")));
            _tmp50 = PhpVariable.Copy(_tmp50, CopyReason.Unspecified);
            object _tmp49;
            _tmp49 = (_tmp50);
            object _tmp53;
            _tmp53 = (_tmp49);
            object _tmp54;
            _tmp54 = (Operators.GetVariableUnchecked((IDictionary)variables, "header"));
            // FileInfoOffset is the position of the second table, which holds the name offsets and
            // times.
            Operators.SetItem(_tmp53, "FileInfoOffset", ref _tmp54);
            Operators.SetVariable((IDictionary)variables, "header", _tmp54);
            
            object _tmp56;
            _tmp56 = (NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")));
            _tmp56 = PhpVariable.Copy(_tmp56, CopyReason.Unspecified);
            object _tmp55;
            _tmp55 = (_tmp56);
            object _tmp59;
            _tmp59 = (_tmp55);
            object _tmp60;
            _tmp60 = (Operators.GetVariableUnchecked((IDictionary)variables, "header"));
            Operators.SetItem(_tmp59, "FATtableSize", ref _tmp60);
            Operators.SetVariable((IDictionary)variables, "header", _tmp60);
            
            if(PhpComparer.Default.CompareEq(Operators.GetItem(Operators.GetVariable((IDictionary)variables, "header"), "ID", Operators.GetItemKinds.Get), "")) context.Die("Invalid XZP archive.");
            
            Operators.SetVariable((IDictionary)variables, "x", 0);
            // The first table follows the header directly. Each record is an id, then FileSize,
            // then Offset.
            while(PhpComparer.Default.Compare(Operators.GetVariable((IDictionary)variables, "x"), Operators.GetItem(Operators.GetVariable((IDictionary)variables, "header"), "NumFiles", Operators.GetItemKinds.Get)) < 0) {
                
                // Entries are keyed by id, so a repeated id overwrites the earlier record's fields
                // instead of adding a new entry.
                Operators.SetVariable((IDictionary)variables, "id", PhpVariable.Copy(NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")), CopyReason.Unspecified));
                
                object _tmp66;
                _tmp66 = (Operators.GetVariableUnchecked((IDictionary)variables, "fat"));
                PhpArray _tmp65;
                _tmp65 = (Operators.EnsureVariableIsArray(ref _tmp66));
                Operators.SetVariable((IDictionary)variables, "fat", _tmp66);
                PhpArray _tmp64;
                _tmp64 = (_tmp65);
                if(_tmp64 != null) {
                    _tmp64 = Operators.EnsureItemIsArray(_tmp64, Operators.GetVariable((IDictionary)variables, "id"));
                    // FileSize must be read before Offset to match the record layout.
                    if(_tmp64 != null) Operators.SetArrayItem(_tmp64, "FileSize", PhpVariable.Copy(NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")), CopyReason.Unspecified));
                }
                
                object _tmp69;
                _tmp69 = (Operators.GetVariableUnchecked((IDictionary)variables, "fat"));
                PhpArray _tmp68;
                _tmp68 = (Operators.EnsureVariableIsArray(ref _tmp69));
                Operators.SetVariable((IDictionary)variables, "fat", _tmp69);
                PhpArray _tmp67;
                _tmp67 = (_tmp68);
                if(_tmp67 != null) {
                    _tmp67 = Operators.EnsureItemIsArray(_tmp67, Operators.GetVariable((IDictionary)variables, "id"));
                    if(_tmp67 != null) Operators.SetArrayItem(_tmp67, "Offset", PhpVariable.Copy(NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")), CopyReason.Unspecified));
                }
                
                Operators.SetVariable((IDictionary)variables, "x", Operators.Increment(Operators.GetVariable((IDictionary)variables, "x")));
            }
            
            object _tmp74;
            _tmp74 = (Operators.GetVariable((IDictionary)variables, "xzpfile"));
            PhpResource _tmp73;
            _tmp73 = (_tmp74 as PhpResource);
            // The second table is found by seeking, not by reading on from the first table.
            if(_tmp73 == null) PhpException.InvalidImplicitCast(_tmp74, "resource", "fseek"); else PhpFile.Seek(_tmp73,PHP.Core.Convert.ObjectToInteger(Operators.GetItem(Operators.GetVariable((IDictionary)variables, "header"), "FileInfoOffset", Operators.GetItemKinds.Get)));
            
            Operators.SetVariable((IDictionary)variables, "x", 0);
            while(PhpComparer.Default.Compare(Operators.GetVariable((IDictionary)variables, "x"), Operators.GetItem(Operators.GetVariable((IDictionary)variables, "header"), "NumFiles", Operators.GetItemKinds.Get)) < 0) {
                
                // Records here are matched to the first table by id, so the two tables may list
                // ids in different orders. An id not seen before creates an entry with no size or
                // offset.
                Operators.SetVariable((IDictionary)variables, "id", PhpVariable.Copy(NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")), CopyReason.Unspecified));
                
                object _tmp78;
                _tmp78 = (Operators.GetVariableUnchecked((IDictionary)variables, "fat"));
                PhpArray _tmp77;
                _tmp77 = (Operators.EnsureVariableIsArray(ref _tmp78));
                Operators.SetVariable((IDictionary)variables, "fat", _tmp78);
                PhpArray _tmp76;
                _tmp76 = (_tmp77);
                if(_tmp76 != null) {
                    _tmp76 = Operators.EnsureItemIsArray(_tmp76, Operators.GetVariable((IDictionary)variables, "id"));
                    // FilenameOffset must be read before CreationTime to match the record layout.
                    if(_tmp76 != null) Operators.SetArrayItem(_tmp76, "FilenameOffset", PhpVariable.Copy(NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")), CopyReason.Unspecified));
                }
                
                object _tmp81;
                _tmp81 = (Operators.GetVariableUnchecked((IDictionary)variables, "fat"));
                PhpArray _tmp80;
                _tmp80 = (Operators.EnsureVariableIsArray(ref _tmp81));
                Operators.SetVariable((IDictionary)variables, "fat", _tmp81);
                PhpArray _tmp79;
                _tmp79 = (_tmp80);
                if(_tmp79 != null) {
                    _tmp79 = Operators.EnsureItemIsArray(_tmp79, Operators.GetVariable((IDictionary)variables, "id"));
                    if(_tmp79 != null) Operators.SetArrayItem(_tmp79, "CreationTime", PhpVariable.Copy(NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")), CopyReason.Unspecified));
                }
                
                Operators.SetVariable((IDictionary)variables, "x", Operators.Increment(Operators.GetVariable((IDictionary)variables, "x")));
            }
            
            IPhpEnumerable _tmp82;
            _tmp82 = Operators.GetVariable((IDictionary)variables, "fat") as IPhpEnumerable;
            IDictionaryEnumerator enum1;
            if(_tmp82 == null) {
                PhpException.InvalidForeachArgument();
            } else {
                // Entries are visited in the order they were first inserted, which is the order of
                // the first table.
                enum1 = _tmp82.GetForeachEnumerator(true, false, includer);
                while(enum1.MoveNext())
                {
                    Operators.SetVariable((IDictionary)variables, "key", enum1.Key);
                    Operators.SetVariable((IDictionary)variables, "fileentry", enum1.Value);
                    object _tmp85;
                    _tmp85 = (Operators.GetVariable((IDictionary)variables, "xzpfile"));
                    PhpResource _tmp84;
                    _tmp84 = (_tmp85 as PhpResource);
                    // Each name is read from its own absolute offset, so the names may appear in
                    // any order in the file.
                    if(_tmp84 == null) PhpException.InvalidImplicitCast(_tmp85, "resource", "fseek"); else PhpFile.Seek(_tmp84,PHP.Core.Convert.ObjectToInteger(Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fileentry"), "FilenameOffset", Operators.GetItemKinds.Get)));
                    
                    object _tmp88;
                    _tmp88 = (Operators.GetVariableUnchecked((IDictionary)variables, "fat"));
                    PhpArray _tmp87;
                    _tmp87 = (Operators.EnsureVariableIsArray(ref _tmp88));
                    Operators.SetVariable((IDictionary)variables, "fat", _tmp88);
                    PhpArray _tmp86;
                    _tmp86 = (_tmp87);
                    if(_tmp86 != null) {
                        _tmp86 = Operators.EnsureItemIsArray(_tmp86, Operators.GetVariable((IDictionary)variables, "key"));
                        // The name is reset before appending so that a value left from an earlier
                        // pass is not extended.
                        if(_tmp86 != null) Operators.SetArrayItem(_tmp86, "Filename", "");
                    }
                    
                    Operators.SetVariable((IDictionary)variables, "temp", PhpVariable.Copy(NextBinaryChar(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")), CopyReason.Unspecified));
                    // Names end at a NUL byte, and the terminator is not added to the name.
                    while(!PhpComparer.Default.CompareEq(Operators.GetVariable((IDictionary)variables, "temp"), "\0")) {
                        
                        object _tmp93;
                        _tmp93 = (Operators.GetVariableUnchecked((IDictionary)variables, "fat"));
                        PhpArray _tmp92;
                        _tmp92 = (Operators.EnsureVariableIsArray(ref _tmp93));
                        Operators.SetVariable((IDictionary)variables, "fat", _tmp93);
                        PhpArray _tmp91;
                        _tmp91 = (_tmp92);
                        if(_tmp91 != null) {
                            _tmp91 = Operators.EnsureItemIsArray(_tmp91, Operators.GetVariable((IDictionary)variables, "key"));
                            if(_tmp91 != null) Operators.SetArrayItem(_tmp91, "Filename", Operators.Append(Operators.GetItem(Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fat"), Operators.GetVariable((IDictionary)variables, "key"), Operators.GetItemKinds.Get), "Filename", Operators.GetItemKinds.Get), Operators.GetVariable((IDictionary)variables, "temp")));
                        }
                        
                        Operators.SetVariable((IDictionary)variables, "temp", PhpVariable.Copy(NextBinaryChar(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")), CopyReason.Unspecified));
                    }
                }
            }
            
            // These two integers are read from wherever the last name ended, not from a fixed
            // offset.
            object _tmp98;
            _tmp98 = (NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")));
            _tmp98 = PhpVariable.Copy(_tmp98, CopyReason.Unspecified);
            object _tmp96;
            _tmp96 = (_tmp98);
            object _tmp99;
            _tmp99 = (_tmp96);
            object _tmp100;
            _tmp100 = (Operators.GetVariableUnchecked((IDictionary)variables, "end"));
            Operators.SetItem(_tmp99, "FileSize", ref _tmp100);
            Operators.SetVariable((IDictionary)variables, "end", _tmp100);
            
            object _tmp102;
            _tmp102 = (NextBinaryInt(context,Operators.GetVariableRef((IDictionary)variables, "xzpfile")));
            _tmp102 = PhpVariable.Copy(_tmp102, CopyReason.Unspecified);
            object _tmp101;
            _tmp101 = (_tmp102);
            object _tmp105;
            _tmp105 = (_tmp101);
            object _tmp106;
            _tmp106 = (Operators.GetVariableUnchecked((IDictionary)variables, "end"));
            Operators.SetItem(_tmp105, "EOF", ref _tmp106);
            Operators.SetVariable((IDictionary)variables, "end", _tmp106);
            
            context.Echo("Extracting files...\r\n");
            
            IPhpEnumerable _tmp107;
            _tmp107 = Operators.GetVariable((IDictionary)variables, "fat") as IPhpEnumerable;
            IDictionaryEnumerator enum3;
            if(_tmp107 == null) {
                PhpException.InvalidForeachArgument();
            } else {
                enum3 = _tmp107.GetForeachEnumerator(true, false, includer);
                while(enum3.MoveNext())
                {
                    Operators.SetVariable((IDictionary)variables, "key", enum3.Key);
                    Operators.SetVariable((IDictionary)variables, "fileentry", enum3.Value);
                    
                    // The name comes from the archive and is joined to the output folder. Only
                    // relative names are written, so output stays under that folder.
                    if(!IsRelativeEntryName(Core.Convert.ObjectToString(Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fileentry"), "Filename", Operators.GetItemKinds.Get)))) {
                        object[] _tmpSkip = new object[3];
                        _tmpSkip[0] = " - Skipping ";
                        _tmpSkip[1] = Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fileentry"), "Filename", Operators.GetItemKinds.Get);
                        _tmpSkip[2] = " (invalid file name).\r\n";
                        context.Echo(_tmpSkip);
                        continue;
                    }
                    
                    // Only backslash splits the folders here. The last part is the file name,
                    // which is popped off so that only the folders are created.
                    Operators.SetVariable((IDictionary)variables, "dirarray", (object)PhpStrings.Explode("\\", Core.Convert.ObjectToString(Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fileentry"), "Filename", Operators.GetItemKinds.Get))) ?? false);
                    
                    object _tmp114;
                    _tmp114 = (Operators.GetVariable((IDictionary)variables, "dirarray"));
                    PhpArray _tmp113;
                    _tmp113 = (_tmp114 as PhpArray);
                    if(_tmp113 == null) PhpException.InvalidImplicitCast(_tmp114, "array", "array_pop"); else PhpArrays.Pop(_tmp113);
                    
                    Operators.SetVariable((IDictionary)variables, "n", 0);
                    IPhpEnumerable _tmp115;
                    _tmp115 = Operators.GetVariable((IDictionary)variables, "dirarray") as IPhpEnumerable;
                    IDictionaryEnumerator enum2;
                    if(_tmp115 == null) {
                        PhpException.InvalidForeachArgument();
                    } else {
                        enum2 = _tmp115.GetForeachEnumerator(false, false, includer);
                        while(enum2.MoveNext())
                        {
                            Operators.SetVariable((IDictionary)variables, "part", enum2.Value);
                            // The path is built one level at a time, for example "maps\a\b.bin"
                            // creates "outdir/maps" and then "outdir/maps/a", because the folder
                            // function here makes only one level per call.
                            if(PhpComparer.Default.CompareEq(Operators.GetVariable((IDictionary)variables, "n"), 0)) Operators.SetVariable((IDictionary)variables, "tmp", PhpVariable.Copy(Operators.GetVariable((IDictionary)variables, "part"), CopyReason.Unspecified)); else Operators.SetVariable((IDictionary)variables, "tmp", Operators.Append(Operators.GetVariable((IDictionary)variables, "tmp"), Operators.Concat("/", Operators.GetVariable((IDictionary)variables, "part"))));
                            
                            Operators.SetVariable((IDictionary)variables, "tomake", Operators.Concat(Operators.GetVariable((IDictionary)variables, "outdir"), Operators.GetVariable((IDictionary)variables, "tmp")));
                            
                            if(!PhpFile.IsDirectory(Core.Convert.ObjectToString(Operators.GetVariable((IDictionary)variables, "tomake")))) {
                                // Warnings are silenced so that a folder that already exists, or a
                                // race with it, prints nothing.
                                context.DisableErrorReporting();
                                
                                PhpDirectory.MakeDirectory(Core.Convert.ObjectToString(Operators.GetVariable((IDictionary)variables, "tomake")));
                                context.EnableErrorReporting();
                            }
                            
                            Operators.SetVariable((IDictionary)variables, "n", Operators.Increment(Operators.GetVariable((IDictionary)variables, "n")));
                        }
                    }
                    
                    object[] _tmp124 = new object[3];
                    _tmp124[0] = " - Extracting ";
                    _tmp124[1] = Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fileentry"), "Filename", Operators.GetItemKinds.Get);
                    _tmp124[2] = "... ";
                    context.Echo(_tmp124);
                    
                    object _tmp127;
                    _tmp127 = (Operators.GetVariable((IDictionary)variables, "xzpfile"));
                    PhpResource _tmp126;
                    _tmp126 = (_tmp127 as PhpResource);
                    // The data is read from the absolute Offset for FileSize bytes. An entry that
                    // lacks these keys converts them to 0.
                    if(_tmp126 == null) PhpException.InvalidImplicitCast(_tmp127, "resource", "fseek"); else PhpFile.Seek(_tmp126,PHP.Core.Convert.ObjectToInteger(Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fileentry"), "Offset", Operators.GetItemKinds.Get)));
                    object _tmp129;
                    _tmp129 = (Operators.GetVariable((IDictionary)variables, "xzpfile"));
                    PhpResource _tmp128;
                    _tmp128 = (_tmp129 as PhpResource);
                    object _tmp125 = null;
                    if(_tmp128 == null) PhpException.InvalidImplicitCast(_tmp129, "resource", "fread"); else _tmp125 = (PhpFile.Read(_tmp128,PHP.Core.Convert.ObjectToInteger(Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fileentry"), "FileSize", Operators.GetItemKinds.Get))));
                    Operators.SetVariable((IDictionary)variables, "data", _tmp125);
                    
                    object[] _tmp130 = new object[3];
                    _tmp130[0] = "(";
                    _tmp130[1] = Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fileentry"), "FileSize", Operators.GetItemKinds.Get);
                    _tmp130[2] = " bytes) ";
                    context.Echo(_tmp130);
                    
                    // Whatever was read is written, even if the archive ended before the full size
                    // was reached.
                    PhpFile.WriteContents(Core.Convert.ObjectToString(Operators.Concat(Operators.GetVariable((IDictionary)variables, "outdir"), Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fileentry"), "Filename", Operators.GetItemKinds.Get))), Operators.GetVariable((IDictionary)variables, "data"));
                    
                    // CreationTime is used as both the modification time and the access time.
                    PhpFile.Touch(Core.Convert.ObjectToString(Operators.Concat(Operators.GetVariable((IDictionary)variables, "outdir"), Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fileentry"), "Filename", Operators.GetItemKinds.Get))), Core.Convert.ObjectToInteger(Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fileentry"), "CreationTime", Operators.GetItemKinds.Get)), Core.Convert.ObjectToInteger(Operators.GetItem(Operators.GetVariable((IDictionary)variables, "fileentry"), "CreationTime", Operators.GetItemKinds.Get)));
                    
                    context.Echo("done.\r\n");
                }
            }
            
            return 1;
        }
        
        /// <summary>
        /// Declares types and functions of this script.
        /// </summary>
        private static void Declare(PHP.Core.ScriptContext context) {
        
            // functions:
            PhpFunction.Declare(context, new FunctionDelegate(headerMsg), "headermsg");
            // Registered under lowercase names so that dynamic PHP calls resolve them without
            // regard to case.
            PhpFunction.Declare(context, new FunctionDelegate(NextBinaryInt), "nextbinaryint");
            PhpFunction.Declare(context, new FunctionDelegate(NextBinaryChar), "nextbinarychar");
        }
        
        private Default() {}
        
        /// <summary>
        /// Rejects empty names, names that start with a separator, any colon, and any segment made
        /// only of dots and spaces such as "..", "..." or ". ". Both separators are checked even
        /// though extraction splits only on backslash. Empty segments from doubled separators are
        /// allowed.
        /// </summary>
        private static bool IsRelativeEntryName(string name) {
            if(name == null || name.Length == 0 || name[0] == '\\' || name[0] == '/' || name.IndexOf(':') >= 0) return false;
            foreach(string part in name.Split('\\', '/')) {
                if(part.Length > 0 && part.TrimEnd('.', ' ').Length == 0) return false;
            }
            return true;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static object headerMsg(PhpStack stack) {
            // This is the argument-stack entry point used for dynamic calls. It removes its frame
            // before calling the typed overload.
            stack.CalleeName = "headerMsg";
            PHP.Core.ScriptContext context = stack.Context;
            stack.RemoveFrame();
            return Default.headerMsg(context);
        }
        
        public static object headerMsg(PHP.Core.ScriptContext context) {
            object[] _tmp0 = new object[3];
            _tmp0[0] = "UnXZP - the XZP File Extractor - Version ";
            _tmp0[1] = PhpConstant.GetValue(context, "XZPVERSION");
            _tmp0[2] = "\r\n";
            context.Echo(_tmp0);
            
            context.Echo("By SampleDev <sampledev@example.com>\r\n");
            context.Echo("http://projects.sampledev.example/unxzp/\r\n");
            context.Echo("---\r\n");
            context.Echo("Standard disclaimer / warrenty / it's-not-my-fault goes here.\r\n");
            context.Echo("\r\n");
            return null;
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static object NextBinaryInt(PhpStack stack) {
            stack.CalleeName = "NextBinaryInt";
            PHP.Core.ScriptContext context = stack.Context;
            // The file handle is taken by reference, matching the PHP signature.
            PhpReference fileptr = stack.PeekReference(1);
            stack.RemoveFrame();
            return Default.NextBinaryInt(context, fileptr);
        }
        
        /// <summary>
        /// Reads 4 bytes and unpacks them as a signed integer in machine byte order. The file
        /// position advances by 4.
        /// </summary>
        public static object NextBinaryInt(PHP.Core.ScriptContext context, PhpReference fileptr) {
            object _tmp0;
            string _tmp1;
            _tmp1 = ("i");
            object _tmp2 = null;
            object _tmp5;
            _tmp5 = (fileptr.value);
            PhpResource _tmp4;
            _tmp4 = (_tmp5 as PhpResource);
            if(_tmp4 == null) PhpException.InvalidImplicitCast(_tmp5, "resource", "fread"); else _tmp2 = (PhpFile.Read(_tmp4,4));
            PhpBytes _tmp3;
            _tmp3 = (Core.Convert.ObjectToPhpBytes(_tmp2));
            PhpArray _tmp6;
            _tmp6 = (PhpBitConverter.Unpack(_tmp1, _tmp3));
            _tmp0 = (_tmp6);
            return Operators.GetItem(_tmp0, 1, Operators.GetItemKinds.Get);
        }
        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public static object NextBinaryChar(PhpStack stack) {
            stack.CalleeName = "NextBinaryChar";
            PHP.Core.ScriptContext context = stack.Context;
            PhpReference fileptr = stack.PeekReference(1);
            stack.RemoveFrame();
            return Default.NextBinaryChar(context, fileptr);
        }
        
        /// <summary>
        /// Reads one byte, unpacks it as a signed char, and turns it back into a one-character
        /// string so that it can be compared with "\0" and appended to a name.
        /// </summary>
        public static object NextBinaryChar(PHP.Core.ScriptContext context, PhpReference fileptr) {
            object _tmp0;
            string _tmp1;
            _tmp1 = ("c");
            object _tmp2 = null;
            object _tmp5;
            _tmp5 = (fileptr.value);
            PhpResource _tmp4;
            _tmp4 = (_tmp5 as PhpResource);
            if(_tmp4 == null) PhpException.InvalidImplicitCast(_tmp5, "resource", "fread"); else _tmp2 = (PhpFile.Read(_tmp4,1));
            PhpBytes _tmp3;
            _tmp3 = (Core.Convert.ObjectToPhpBytes(_tmp2));
            PhpArray _tmp6;
            _tmp6 = (PhpBitConverter.Unpack(_tmp1, _tmp3));
            _tmp0 = (_tmp6);
            string _tmp7;
            _tmp7 = (PhpStrings.Chr(PHP.Core.Convert.ObjectToInteger(Operators.GetItem(_tmp0, 1, Operators.GetItemKinds.Get))));
            return _tmp7;
        }
    }
}
