/*
 * Translates between single-byte key codes and readable key names, and turns a multi-byte key
 * report into a "+"-joined chord string such as "LShift+A+B". It keeps two lookups: a per-instance
 * dictionary for the common keys, searched first, and a static DataTable of rarer codes, scanned
 * row by row when the dictionary misses. The constructor fills both, so an instance must be
 * created before NoKeyCodes or any lookup is used; PictureButton binds its key list to that same
 * table. The modifier bits of the report's first byte are decoded apart from both tables, by
 * GetKeyByteString.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace TestProject
{
    class HIDValue
    {
        /// <summary>
        /// Builds both lookups. Dictionary.Add throws ArgumentException on a repeated key, so each
        /// code may be added only once, while repeated names such as "Return" are allowed. Every
        /// construction replaces the static NoKeyCodes, so a control bound to an earlier table
        /// keeps that earlier table.
        /// </summary>
        public HIDValue()
        {
            _codevaluePairs = new Dictionary<byte, string>();
            // Code 0 is in neither lookup, so GetCodeValue(0) yields "" and the 0 that
            // GetValueCode returns on a miss never collides with a named key.
            _codevaluePairs.Add(0x01, "ERROR");
            _codevaluePairs.Add(4, "A");
            _codevaluePairs.Add(5, "B");
            _codevaluePairs.Add(6, "C");
            _codevaluePairs.Add(7, "D");
            _codevaluePairs.Add(8, "E");
            _codevaluePairs.Add(9, "F");
            _codevaluePairs.Add(10, "G");
            _codevaluePairs.Add(11, "H");
            _codevaluePairs.Add(12, "I");
            _codevaluePairs.Add(13, "J");
            _codevaluePairs.Add(14, "K");
            _codevaluePairs.Add(15, "L");
            _codevaluePairs.Add(16, "M");
            _codevaluePairs.Add(17, "N");
            _codevaluePairs.Add(18, "O");
            _codevaluePairs.Add(19, "P");
            _codevaluePairs.Add(20, "Q");
            _codevaluePairs.Add(21, "R");
            _codevaluePairs.Add(22, "S");
            _codevaluePairs.Add(23, "T");
            _codevaluePairs.Add(24, "U");
            _codevaluePairs.Add(25, "V");
            _codevaluePairs.Add(26, "W");
            _codevaluePairs.Add(27, "X");
            _codevaluePairs.Add(28, "Y");
            _codevaluePairs.Add(29, "Z");
            _codevaluePairs.Add(30, "D1");
            _codevaluePairs.Add(31, "D2");
            _codevaluePairs.Add(32, "D3");
            _codevaluePairs.Add(33, "D4");
            _codevaluePairs.Add(34, "D5");
            _codevaluePairs.Add(35, "D6");
            _codevaluePairs.Add(36, "D7");
            _codevaluePairs.Add(37, "D8");
            _codevaluePairs.Add(38, "D9");
            _codevaluePairs.Add(39, "D0");
            // "Return" is also stored under 88 and appears again as a table row, so
            // GetValueCode("Return") returns whichever dictionary entry the enumeration reaches
            // first.
            _codevaluePairs.Add(40, "Return");
            _codevaluePairs.Add(41, "ESCAPE");
            _codevaluePairs.Add(42, "Back");
            _codevaluePairs.Add(43, "TAB");
            _codevaluePairs.Add(44, "SPACE");
            _codevaluePairs.Add(45, "OemMinus");
            _codevaluePairs.Add(46, "Oemplus");
            _codevaluePairs.Add(47, "Oem4");
            _codevaluePairs.Add(48, "Oem6");
            _codevaluePairs.Add(49, "Oem5");
            _codevaluePairs.Add(51, "Oem1");
            _codevaluePairs.Add(52, "Oem7");
            _codevaluePairs.Add(53, "oemTILDE");
            _codevaluePairs.Add(54, "oemCOMMA");
            _codevaluePairs.Add(55, "oemperiod");
            _codevaluePairs.Add(56, "oemquestion");
            _codevaluePairs.Add(57, "CAPITAL");
            _codevaluePairs.Add(58, "F1");
            _codevaluePairs.Add(59, "F2");
            _codevaluePairs.Add(60, "F3");
            _codevaluePairs.Add(61, "F4");
            _codevaluePairs.Add(62, "F5");
            _codevaluePairs.Add(63, "F6");
            _codevaluePairs.Add(64, "F7");
            _codevaluePairs.Add(65, "F8");
            _codevaluePairs.Add(66, "F9");
            _codevaluePairs.Add(67, "F10");
            _codevaluePairs.Add(68, "F11");
            _codevaluePairs.Add(69, "F12");
            _codevaluePairs.Add(70, "PRintscreen");
            _codevaluePairs.Add(71, "SCROLL");
            _codevaluePairs.Add(72, "PAUSE");
            _codevaluePairs.Add(73, "INSERT");
            _codevaluePairs.Add(74, "HOME");
            _codevaluePairs.Add(75, "PAGEUP");
            _codevaluePairs.Add(76, "DELETE");
            _codevaluePairs.Add(77, "END");
            _codevaluePairs.Add(78, "next");
            _codevaluePairs.Add(79, "right");
            _codevaluePairs.Add(80, "left");
            _codevaluePairs.Add(81, "down");
            _codevaluePairs.Add(82, "up");
            _codevaluePairs.Add(83, "NUMLOCK");
            _codevaluePairs.Add(84, "Divide");
            _codevaluePairs.Add(85, "Multiply");
            _codevaluePairs.Add(86, "Subtract");
            _codevaluePairs.Add(87, "Add");
            _codevaluePairs.Add(88, "Return");
            _codevaluePairs.Add(89, "NUMPAD1");
            _codevaluePairs.Add(90, "NUMPAD2");
            _codevaluePairs.Add(91, "NUMPAD3");
            _codevaluePairs.Add(92, "NUMPAD4");
            _codevaluePairs.Add(93, "NUMPAD5");
            _codevaluePairs.Add(94, "NUMPAD6");
            _codevaluePairs.Add(95, "NUMPAD7");
            _codevaluePairs.Add(96, "NUMPAD8");
            _codevaluePairs.Add(97, "NUMPAD9");
            _codevaluePairs.Add(98, "NUMPAD0");
            _codevaluePairs.Add(99, "Decimal");
            _codevaluePairs.Add(101, "Apps");
            // These modifier codes live only in the dictionary, apart from the table rows 224 to
            // 231 with their own names; GetKeyByteString does not use either and builds modifier
            // names from bits instead.
            _codevaluePairs.Add(0x81, "Lcontrolkey");
            _codevaluePairs.Add(0x82, "LSHIFTKey");
            _codevaluePairs.Add(0x83, "LALT");
            _codevaluePairs.Add(0x84, "Lwin");
            _codevaluePairs.Add(0x85, "Rcontrolkey");
            _codevaluePairs.Add(0x86, "RSHIFTKey");
            _codevaluePairs.Add(0x87, "RALT");
            _codevaluePairs.Add(0x88, "Rwin");
            
            // The dictionary and this table share no code, so a code's name never depends on which
            // of the two is searched first.
            NoKeyCodes = new DataTable();
            // Typing "val" as byte makes the int literals passed to Rows.Add convert to byte on
            // insert, which is what lets the (byte) unboxing casts here and in
            // PictureButton.AfterSelected succeed; a value above 255 would fail that conversion.
            NoKeyCodes.Columns.Add("val", typeof(byte));
            // Untyped columns hold strings; "txt" is the name column used by both lookups and
            // shown as PictureButton's DisplayMember.
            NoKeyCodes.Columns.Add("txt");
            NoKeyCodes.Columns.Add("str");
            NoKeyCodes.Rows.Add(2, "POSTFail", "1");
            NoKeyCodes.Rows.Add(3, "ErrorUndefined", "2");
            NoKeyCodes.Rows.Add(100, @"Non-US \ and |", "*");
            NoKeyCodes.Rows.Add(102, "Power", "6");
            NoKeyCodes.Rows.Add(103, "=", "3");
            NoKeyCodes.Rows.Add(104, "F13", ".");
            NoKeyCodes.Rows.Add(105, "F14", "-");
            NoKeyCodes.Rows.Add(106, "F15", "+");
            NoKeyCodes.Rows.Add(107, "F16", "\0");
            NoKeyCodes.Rows.Add(108, "F17", "\n");
            NoKeyCodes.Rows.Add(109, "F18", "\0");
            NoKeyCodes.Rows.Add(110, "F19", "\0");
            NoKeyCodes.Rows.Add(111, "F20", "\0");
            NoKeyCodes.Rows.Add(112, "F21", "\0");
            NoKeyCodes.Rows.Add(113, "F22", "\0");
            NoKeyCodes.Rows.Add(114, "F23", "\0");
            NoKeyCodes.Rows.Add(115, "F24", "\0");
            NoKeyCodes.Rows.Add(116, "Execute", "\0");
            NoKeyCodes.Rows.Add(117, "Help", "\0");
            NoKeyCodes.Rows.Add(118, "Menu", "\0");
            NoKeyCodes.Rows.Add(119, "Select", "\0");
            NoKeyCodes.Rows.Add(120, "Stop", "\0");
            NoKeyCodes.Rows.Add(121, "Again", "\0");
            NoKeyCodes.Rows.Add(122, "Undo", "\0");
            NoKeyCodes.Rows.Add(123, "Cut", "\0");
            NoKeyCodes.Rows.Add(124, "Copy", "\0");
            NoKeyCodes.Rows.Add(125, "Paste", "\0");
            NoKeyCodes.Rows.Add(126, "Find", "\0");
            NoKeyCodes.Rows.Add(127, "Mute", "\0");
            NoKeyCodes.Rows.Add(128, "Volume", "\0");
            NoKeyCodes.Rows.Add(137, "International3", "");
            NoKeyCodes.Rows.Add(138, "International4", "");
            NoKeyCodes.Rows.Add(139, "International5", "");
            NoKeyCodes.Rows.Add(140, "International6", "");
            NoKeyCodes.Rows.Add(141, "International7", "");
            NoKeyCodes.Rows.Add(142, "International8", "");
            NoKeyCodes.Rows.Add(143, "International9", "");
            NoKeyCodes.Rows.Add(144, "LANG1", "");
            NoKeyCodes.Rows.Add(145, "LANG2", "");
            NoKeyCodes.Rows.Add(146, "LANG3", "");
            NoKeyCodes.Rows.Add(147, "LANG4", "");
            NoKeyCodes.Rows.Add(148, "LANG5", "");
            NoKeyCodes.Rows.Add(149, "LANG6", "");
            NoKeyCodes.Rows.Add(150, "LANG7", "");
            NoKeyCodes.Rows.Add(151, "LANG8", "");
            NoKeyCodes.Rows.Add(152, "LANG9", "");
            NoKeyCodes.Rows.Add(153, "Alternate Erase", "");
            NoKeyCodes.Rows.Add(154, "SysReq/ Attention", "");
            NoKeyCodes.Rows.Add(155, "Cancel", "");
            NoKeyCodes.Rows.Add(156, "Clear", "");
            NoKeyCodes.Rows.Add(157, "Prior", "");
            NoKeyCodes.Rows.Add(158, "Return", "");
            NoKeyCodes.Rows.Add(159, "Separator", "");
            NoKeyCodes.Rows.Add(160, "Out", "");
            NoKeyCodes.Rows.Add(161, "Oper", "");
            NoKeyCodes.Rows.Add(162, "Clear/ Again", "");
            NoKeyCodes.Rows.Add(163, "CrSel/ Props", "");
            NoKeyCodes.Rows.Add(164, "ExSel", "");
            NoKeyCodes.Rows.Add(165, "Reserved", "");
            NoKeyCodes.Rows.Add(166, "Reserved", "");
            NoKeyCodes.Rows.Add(167, "Reserved", "");
            NoKeyCodes.Rows.Add(168, "Reserved", "");
            NoKeyCodes.Rows.Add(169, "Reserved", "");
            NoKeyCodes.Rows.Add(170, "Reserved", "");
            NoKeyCodes.Rows.Add(171, "Reserved", "");
            NoKeyCodes.Rows.Add(172, "Reserved", "");
            NoKeyCodes.Rows.Add(173, "Reserved", "");
            NoKeyCodes.Rows.Add(174, "Reserved", "");
            NoKeyCodes.Rows.Add(175, "Reserved", "");
            NoKeyCodes.Rows.Add(176, "00", "");
            NoKeyCodes.Rows.Add(177, "000", "");
            NoKeyCodes.Rows.Add(178, "Thousands Separator", "");
            NoKeyCodes.Rows.Add(179, "Decimal Separator", "");
            NoKeyCodes.Rows.Add(180, "Currency Unit", "");
            NoKeyCodes.Rows.Add(181, "Currency Sub-unit", "");
            NoKeyCodes.Rows.Add(182, "(", "");
            NoKeyCodes.Rows.Add(183, ")", "");
            NoKeyCodes.Rows.Add(184, "{", "");
            NoKeyCodes.Rows.Add(185, "}", "");
            NoKeyCodes.Rows.Add(186, "Keypad Tab", "");
            NoKeyCodes.Rows.Add(187, "Keypad Backspace", "");
            NoKeyCodes.Rows.Add(188, "Keypad A", "");
            NoKeyCodes.Rows.Add(189, "Keypad B", "");
            NoKeyCodes.Rows.Add(190, "Keypad C", "");
            NoKeyCodes.Rows.Add(191, "Keypad D", "");
            NoKeyCodes.Rows.Add(192, "Keypad E", "");
            NoKeyCodes.Rows.Add(193, "Keypad F", "");
            NoKeyCodes.Rows.Add(194, "Keypad XOR", "");
            NoKeyCodes.Rows.Add(195, "Keypad ^", "");
            NoKeyCodes.Rows.Add(196, "Keypad %", "");
            NoKeyCodes.Rows.Add(197, "Keypad <", "");
            NoKeyCodes.Rows.Add(198, "Keypad >", "");
            NoKeyCodes.Rows.Add(199, "Keypad &", "");
            NoKeyCodes.Rows.Add(200, "Keypad &&", "");
            NoKeyCodes.Rows.Add(201, "Keypad |", "");
            NoKeyCodes.Rows.Add(202, "Keypad ||", "");
            NoKeyCodes.Rows.Add(203, "Keypad:", "");
            NoKeyCodes.Rows.Add(204, "Keypad #", "");
            NoKeyCodes.Rows.Add(205, "Keypad Space", "");
            NoKeyCodes.Rows.Add(206, "Keypad @", "");
            NoKeyCodes.Rows.Add(207, "Keypad!", "");
            NoKeyCodes.Rows.Add(208, "Keypad Memory Store", "");
            NoKeyCodes.Rows.Add(209, "Keypad Memory Recall", "");
            NoKeyCodes.Rows.Add(210, "Keypad Memory Clear", "");
            NoKeyCodes.Rows.Add(211, "Keypad Memory Add", "");
            NoKeyCodes.Rows.Add(212, "Keypad Memory Subtract", "");
            NoKeyCodes.Rows.Add(213, "Keypad Memory Multiply", "");
            NoKeyCodes.Rows.Add(214, "Keypad Memory Divide", "");
            NoKeyCodes.Rows.Add(215, "Keypad +/", "");
            NoKeyCodes.Rows.Add(216, "Keypad Clear", "");
            NoKeyCodes.Rows.Add(217, "Keypad Clear Entry", "");
            NoKeyCodes.Rows.Add(218, "Keypad Binary", "");
            NoKeyCodes.Rows.Add(219, "Keypad Octal", "");
            NoKeyCodes.Rows.Add(220, "Keypad Decimal", "");
            NoKeyCodes.Rows.Add(221, "Keypad Hexadecimal", "");
            NoKeyCodes.Rows.Add(222, "Reserved", "");
            NoKeyCodes.Rows.Add(223, "Reserved", "");
            NoKeyCodes.Rows.Add(224, "LeftControl", "");
            NoKeyCodes.Rows.Add(225, "LeftShift", "");
            NoKeyCodes.Rows.Add(226, "LeftAlt", "");
            NoKeyCodes.Rows.Add(227, "Left GUI", "");
            NoKeyCodes.Rows.Add(228, "RightControl", "");
            NoKeyCodes.Rows.Add(229, "RightShift", "");
            NoKeyCodes.Rows.Add(230, "RightAlt", "");
            NoKeyCodes.Rows.Add(231, "Right GUI", "");
        }

        /// <summary>
        /// Per-instance map from code to name, read first by both lookup directions.
        /// </summary>
        Dictionary<byte, string> _codevaluePairs;
        /// <summary>
        /// Static, so one table is shared by every instance and by PictureButton; it stays null
        /// until the first constructor runs.
        /// </summary>
        public static DataTable NoKeyCodes;

        /// <summary>
        /// 获取组合按键的码值字符串
        /// </summary>
        /// <param name="bs"></param>
        /// <returns></returns>
        public string GetCodeValue(byte[] bs)
        {
            // The first byte is read as a modifier bitmask; an empty array throws
            // IndexOutOfRangeException here.
            string restr = this.GetKeyByteString(bs[0]);
            // Starting at index 2 means the second byte is never read; key codes are taken from
            // index 2 onward.
            for (int i = 2; i < bs.Length; i++)
            {
                // Zero bytes are empty key slots and add nothing.
                if (bs[i] != 0X00)
                {
                    // Every name gets a trailing "+"; a code found in neither lookup contributes
                    // an empty name, so only the "+" is appended.
                    restr += (GetCodeValue(bs[i]) + "+");
                }
            }
            // The string is empty only when no modifier bit is set and every key byte is zero, and
            // Substring would fail on it.
            if (restr.Length == 0)
            {
                return restr;
            }
            // Drops the final "+". Example: {0x03, 0, 4, 0} gives "LShift+LCtrl+" then "A+", so
            // "LShift+LCtrl+A"; {0x02, 0, 0} gives "LShift+", so "LShift".
            return restr.Substring(0, restr.Length - 1);
        }

        public string GetCodeValue(byte b)
        {           
            // The dictionary is tried first, and the table scan runs only on a miss.
            if (_codevaluePairs.ContainsKey(b))
            {
                return _codevaluePairs[b];
            }
            else
            {
                // Linear scan over the rows in insertion order; the first matching row wins.
                foreach (DataRow dr in NoKeyCodes.Rows)
                {
                    // The unboxing cast works because the "val" column is typed byte.
                    if ((byte)dr["val"] == b)
                    {
                        return dr["txt"].ToString();
                    }
                }
                // Codes found nowhere, such as 0 or 50, map to the empty string.
                return "";
            }
        }

        /// <summary>
        /// Reverse lookup from a name to its code, case-insensitive. A null name throws
        /// NullReferenceException at ToUpper.
        /// </summary>
        public byte GetValueCode(string val)
        {
            foreach (KeyValuePair<byte, string> item in _codevaluePairs)
            {
                // Both sides are upper-cased, so "return" and "RETURN" match the same entry, and
                // the first match is returned.
                if (item.Value.ToUpper() == val.ToUpper())
                {
                    return item.Key;
                }
            }
            // Table names are checked only after the dictionary misses, e.g. "f13" finds row 104.
            foreach (DataRow dr in NoKeyCodes.Rows)
            {
                if (dr["txt"].ToString().ToUpper() == val.ToUpper())
                {
                    return (byte)dr["val"];
                }
            }
            // 0 signals that no name matched, since 0 is a code in neither lookup.
            return 0;
        }

        /// <summary>
        /// Builds the modifier prefix from the eight bits of a byte, and every set bit appends its
        /// name plus "+". Output order follows these checks, not bit order: 0x03 gives
        /// "LShift+LCtrl+", 0x30 gives "RCtrl+RShift+", and 0x00 gives "".
        /// </summary>
        string GetKeyByteString(byte b)
        {
            string str = "";
            if ((b & 0x02) != 0)
            {
                str += "LShift+";
            }
            if ((b & 0x01) != 0)
            {
                str += "LCtrl+";
            }           
            if ((b & 0x08) != 0)
            {
                str += "LWin+";
            }
            if ((b & 0x04) != 0)
            {
                str += "LAlt+";
            }
            if ((b & 0x10) != 0)
            {
                str += "RCtrl+";
            }
            if ((b & 0x40) != 0)
            {
                str += "RAlt+";
            }
            if ((b & 0x20) != 0)
            {
                str += "RShift+";
            }
            if ((b & 0x80) != 0)
            {
                str += "RWin+";
            }
            return str;
        }
    }
}
