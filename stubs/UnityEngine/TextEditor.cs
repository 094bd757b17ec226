// Stand-in for the game engine (UnityEngine): the text editor behind text fields. It does the plain
// edits and moves on content.text with pos (the cursor) and selectPos (the other end of the
// selection); the layout-bound calls keep the state they are given.
using System;

namespace UnityEngine
{
    public class TextEditor
    {
        public enum DblClickSnapping : byte { WORDS, PARAGRAPHS }

        public int pos, selectPos, controlID;
        public GUIContent content = new GUIContent("");
        public GUIStyle style = new GUIStyle();
        public Rect position;
        public bool multiline, hasHorizontalCursorPos, isPasswordField;
        public Vector2 scrollOffset, graphicalCursorPos, graphicalSelectCursorPos;
        /// <summary>
        /// clipboard is a private field here, so Copy, Cut and Paste share text only within one
        /// editor, while Unity's TextEditor goes through the system copy buffer.
        /// </summary>
        string backup = "", clipboard = "";

        string text { get { return content.text ?? ""; } set { content.text = value; } }
        public bool hasSelection { get { return pos != selectPos; } }
        public string SelectedText { get { return hasSelection ? text.Substring(Math.Min(pos, selectPos), Math.Abs(pos - selectPos)) : ""; } }

        public void SelectAll() { selectPos = 0; pos = text.Length; }
        public void SelectNone() { selectPos = pos; }
        public void ClampPos() { pos = Math.Max(0, Math.Min(pos, text.Length)); selectPos = Math.Max(0, Math.Min(selectPos, text.Length)); }

        public bool DeleteSelection()
        {
            if (!hasSelection) return false;
            int start = Math.Min(pos, selectPos);
            text = text.Remove(start, Math.Abs(pos - selectPos));
            pos = selectPos = start;
            return true;
        }

        public void ReplaceSelection(string replace)
        {
            DeleteSelection();
            text = text.Insert(pos, replace ?? "");
            pos = selectPos = pos + (replace ?? "").Length;
        }

        public void Insert(char c) { ReplaceSelection(c.ToString()); }

        public bool Backspace()
        {
            if (DeleteSelection()) return true;
            if (pos == 0) return false;
            text = text.Remove(pos - 1, 1);
            pos = selectPos = pos - 1;
            return true;
        }

        public bool Delete()
        {
            if (DeleteSelection()) return true;
            if (pos >= text.Length) return false;
            text = text.Remove(pos, 1);
            return true;
        }

        public bool DeleteLineBack() { selectPos = 0; return DeleteSelection(); }
        /// <summary>
        /// Word deletes remove one character here, where Unity's remove up to a word boundary.
        /// </summary>
        public bool DeleteWordBack() { return Backspace(); }
        public bool DeleteWordForward() { return Delete(); }

        public void MoveLeft() { pos = selectPos = hasSelection ? Math.Min(pos, selectPos) : Math.Max(0, pos - 1); }
        public void MoveRight() { pos = selectPos = hasSelection ? Math.Max(pos, selectPos) : Math.Min(text.Length, pos + 1); }
        public void MoveTextStart() { pos = selectPos = 0; }
        public void MoveTextEnd() { pos = selectPos = text.Length; }
        public void MoveLineStart() { MoveTextStart(); }
        public void MoveLineEnd() { MoveTextEnd(); }
        public void MoveGraphicalLineStart() { MoveTextStart(); }
        public void MoveGraphicalLineEnd() { MoveTextEnd(); }
        /// <summary>
        /// Up and down jump to the text start or end here, while Unity moves by one line.
        /// </summary>
        public void MoveUp() { MoveTextStart(); }
        public void MoveDown() { MoveTextEnd(); }
        public void MoveParagraphForward() { MoveTextEnd(); }
        public void MoveParagraphBackward() { MoveTextStart(); }
        /// <summary>
        /// Word moves step one character here, where Unity's stop at word boundaries.
        /// </summary>
        public void MoveWordRight() { MoveRight(); }
        public void MoveWordLeft() { MoveLeft(); }
        public void MoveToStartOfNextWord() { MoveRight(); }
        public void MoveToEndOfPreviousWord() { MoveLeft(); }
        public void SelectLeft() { pos = Math.Max(0, pos - 1); }
        public void SelectRight() { pos = Math.Min(text.Length, pos + 1); }
        public void SelectUp() { pos = 0; }
        public void SelectDown() { pos = text.Length; }
        public void SelectTextStart() { pos = 0; }
        public void SelectTextEnd() { pos = text.Length; }
        public void SelectWordLeft() { SelectLeft(); }
        public void SelectWordRight() { SelectRight(); }
        public void SelectToStartOfNextWord() { SelectRight(); }
        public void SelectToEndOfPreviousWord() { SelectLeft(); }
        public void SelectGraphicalLineStart() { SelectTextStart(); }
        public void SelectGraphicalLineEnd() { SelectTextEnd(); }
        public void ExpandSelectGraphicalLineStart() { SelectTextStart(); }
        public void ExpandSelectGraphicalLineEnd() { SelectTextEnd(); }
        public void SelectParagraphForward() { SelectTextEnd(); }
        public void SelectParagraphBackward() { SelectTextStart(); }
        public void SelectCurrentWord() { SelectAll(); }
        public void SelectCurrentParagraph() { SelectAll(); }
        public void MoveSelectionToAltCursor() { }
        public void MoveCursorToPosition(Vector2 cursorPosition) { }
        public void MoveAltCursorToPosition(Vector2 cursorPosition) { }
        public void SelectToPosition(Vector2 cursorPosition) { }
        public bool IsOverSelection(Vector2 cursorPosition) { return false; }
        public void MouseDragSelectsWholeWords(bool on) { }
        public void DblClickSnap(DblClickSnapping snapping) { }
        public int FindStartOfNextWord(int p) { int i = text.IndexOf(' ', Math.Min(p, text.Length)); return i < 0 ? text.Length : i + 1; }
        /// <summary>
        /// Always false here, while Unity's handles editing and movement keys and returns true when
        /// it used the event.
        /// </summary>
        public bool HandleKeyEvent(Event e) { return false; }
        public void OnFocus() { SelectAll(); }
        public void OnLostFocus() { SelectNone(); }
        public void UpdateScrollOffsetIfNeeded() { }
        public void DrawCursor(string text) { }
        public void SaveBackup() { backup = text; }
        public void Undo() { text = backup; ClampPos(); }
        public void Copy() { clipboard = SelectedText; }
        public bool Cut() { Copy(); return DeleteSelection(); }
        public bool CanPaste() { return clipboard.Length > 0; }
        public bool Paste() { if (!CanPaste()) return false; ReplaceSelection(clipboard); return true; }
    }
}
