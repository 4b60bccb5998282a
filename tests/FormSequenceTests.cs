/*
 * Drives one shown EntryForm per test through typing, button clicks and dialog answers, then
 * checks what the form sent and how its fields ended up. The constructor hooks SaveAfterClick and
 * OkAfterClick so that each raise copies form.ProcessXml into sent. Params turns one such string
 * into arg-to-value pairs, and Load fills the form from EntryForm.Record. Dialogs are answered
 * through User.Answering, which asserts that every listed button was pressed, so a prompt that
 * never appears fails the test.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using GarvaVan;
using PLEnums;
using Xunit;

namespace RALDEVEL.Tests
{
    /// <summary>
    /// MasterForm's Save, SaveAs, Ok, Cancel, Delete, Clear and Exit sequences, each started by the
    /// ButtonPL of its type, and DataSource filling the fields.
    /// </summary>
    public class FormSequenceTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so every test gets its own form and an empty
        /// sent list, and Dispose releases the form afterwards.
        /// </summary>
        EntryForm form = new EntryForm();
        List<string> sent = new List<string>();

        public FormSequenceTests()
        {
            // ProcessXml is read inside the handler, when the event is raised; tests that expect
            // nothing sent rely on neither event firing.
            form.SaveAfterClick += delegate { sent.Add(form.ProcessXml); };
            form.OkAfterClick += delegate { sent.Add(form.ProcessXml); };
            User.Show(form);
        }

        public void Dispose()
        {
            form.Dispose();
        }

        /// <summary>
        /// Reads each /root/dtls row as an arg name and its val, and a row with no val element maps
        /// to an empty string. Dictionary.Add throws on a repeated arg, so a payload with duplicate
        /// parameters fails here rather than passing quietly.
        /// </summary>
        static Dictionary<string, string> Params(string processXml)
        {
            var doc = new XmlDocument();
            doc.LoadXml(processXml);
            var result = new Dictionary<string, string>();
            foreach (XmlNode row in doc.SelectNodes("/root/dtls"))
                result.Add(row["arg"].InnerText, row["val"] == null ? "" : row["val"].InnerText);
            return result;
        }

        void Load()
        {
            form.DataSource = EntryForm.Record;
        }

        [Fact]
        public void SaveSendsTheTypedFieldsAsANewRecordAndClearsThem()
        {
            User.Type(form.Name, "A & B");
            User.Type(form.Email, "ab@example.com");
            User.Click(form.Button(ButtonTypes.Save));

            // Assert.Single requires exactly one payload, and the newline check keeps the whole
            // XML on one line. The ampersand in A & B only gets through LoadXml if the payload
            // escaped it, and InnerText gives it back unescaped.
            Assert.DoesNotContain("\n", Assert.Single(sent));
            var p = Params(sent[0]);
            Assert.Equal("A & B", p["@p_Name"]);
            Assert.Equal("ab@example.com", p["@p_Email"]);
            Assert.Equal("1", p["@p_Active"]);
            Assert.Equal("", p["@p_Id"]);
            Assert.Equal("I", p["as_mode"]);
            Assert.Equal("", form.Name.Text);
            // After the save the fields are emptied and ValueChangedStatus is reset; Lines is
            // checked as well as Text so no leftover line remains.
            Assert.Equal("", string.Concat(form.Name.Lines));
            Assert.False(form.ValueChangedStatus);
        }

        [Fact]
        public void SaveSkipsAFieldTakenOffTheForm()
        {
            // A field removed from the panel drops its parameter entirely rather than sending it
            // blank.
            form.Panel.Controls.Remove(form.Email);
            User.Type(form.Name, "Ada");
            User.Click(form.Button(ButtonTypes.Save));

            var p = Params(Assert.Single(sent));
            Assert.Equal("Ada", p["@p_Name"]);
            Assert.False(p.ContainsKey("@p_Email"));
            Assert.Equal("", form.Name.Text);
        }

        [Fact]
        public void DataSourceFillsTheFieldsAndSetsFindId()
        {
            Load();

            // Record's values land in the matching fields, and FindID takes the record's id, 7,
            // which later saves send as @p_Id.
            Assert.Equal("Ada", form.Name.Text);
            Assert.Equal("ada@example.com", form.Email.Text);
            Assert.True(form.Active.Checked);
            Assert.Equal("Paris", form.City.Text);
            Assert.Equal("7", form.FindID);
        }

        [Fact]
        public void SaveOfALoadedRecordSendsAnUpdate()
        {
            Load();
            // User.Type appends at the end of the existing text, so Ada becomes Ada King.
            User.Type(form.Name, " King");
            User.Click(form.Button(ButtonTypes.Save));

            var p = Params(Assert.Single(sent));
            Assert.Equal("Ada King", p["@p_Name"]);
            // The city field sends its value, 2, not its shown text Paris;
            // ComboBoxSelectsByTheTextOfANumericValue checks the same pair from the other side.
            Assert.Equal("2", p["@p_City"]);
            Assert.Equal("7", p["@p_Id"]);
            Assert.Equal("U", p["as_mode"]);
        }

        [Fact]
        public void SaveAsOfALoadedRecordSendsANewRecord()
        {
            Load();
            User.Type(form.Name, " King");
            User.Click(form.Button(ButtonTypes.SaveAs));

            var p = Params(Assert.Single(sent));
            Assert.Equal("", p["@p_Id"]);
            Assert.Equal("I", p["as_mode"]);
        }

        [Fact]
        public void OkSendsTheRecordIdFirstAndTheProcessMode()
        {
            Load();
            // A ProcessMode set before the click is sent unchanged as as_mode.
            form.ProcessMode = "A";
            User.Type(form.Name, " King");
            User.Click(form.Button(ButtonTypes.Ok));

            var p = Params(Assert.Single(sent));
            // Index 0 of the keys is taken as the first dtls row, so @p_Id must lead the payload.
            Assert.Equal("@p_Id", new List<string>(p.Keys)[0]);
            Assert.Equal("7", p["@p_Id"]);
            Assert.Equal("A", p["as_mode"]);
        }

        [Fact]
        public void CancelConfirmedSendsModeC()
        {
            Load();
            // sent is filled only by the SaveAfterClick and OkAfterClick handlers, so the
            // confirmed Cancel reaches one of them, carrying mode C and the loaded id.
            User.Answering(() => User.Click(form.Button(ButtonTypes.Cancel)), "&Yes");

            var p = Params(Assert.Single(sent));
            Assert.Equal("7", p["@p_Id"]);
            Assert.Equal("C", p["as_mode"]);
        }

        [Fact]
        public void DeleteConfirmedRaisesDeleteAfterClickAndClears()
        {
            Load();
            string deletedId = null;
            // The handler reads FindID while the event runs and sees 7; only afterwards does the
            // form clear it to empty.
            form.DeleteAfterClick += delegate { deletedId = form.FindID; };
            User.Answering(() => User.Click(form.Button(ButtonTypes.Delete)), "&Yes");

            Assert.Equal("7", deletedId);
            Assert.Equal("", form.FindID);
            Assert.Equal("", form.Name.Text);
        }

        [Fact]
        public void ClearWithChangesAnsweredNoClearsTheFields()
        {
            User.Type(form.Name, "Ada");
            // Typing marks a change, so Clear prompts; answering No still empties the fields and
            // resets ValueChangedStatus without sending anything.
            User.Answering(() => User.Click(form.Button(ButtonTypes.Clear)), "&No");

            Assert.Equal("", form.Name.Text);
            Assert.False(form.ValueChangedStatus);
            Assert.Empty(sent);
        }

        [Fact]
        public void ExitWithoutChangesClosesTheForm()
        {
            bool closed = false;
            form.FormClosed += delegate { closed = true; };
            // No answer is queued here, because with nothing typed Exit shows no prompt; a modal
            // prompt would keep Click from returning.
            User.Click(form.Button(ButtonTypes.Exit));

            Assert.True(closed);
        }

        [Fact]
        public void SaveIsRefusedWhileAMandatoryFieldIsBlank()
        {
            User.Type(form.Email, "ab@example.com");
            // Name is left blank while Email is filled. The alert is dismissed with OK,
            // CancelProcess stays set and the typed email is kept.
            User.Answering(() => User.Click(form.Button(ButtonTypes.Save)), "&OK");

            Assert.Empty(sent);
            Assert.True(form.CancelProcess);
            Assert.Equal("ab@example.com", form.Email.Text);
        }

        [Fact]
        public void SaveIsRefusedForAFieldWithABlankSpParameter()
        {
            // A field on the form with an empty SpParameter is reported and blocks the save, just
            // as a blank mandatory field does.
            form.Email.SpParameter = "";
            User.Type(form.Name, "Ada");
            User.Answering(() => User.Click(form.Button(ButtonTypes.Save)), "&OK");

            Assert.Empty(sent);
            Assert.True(form.CancelProcess);
        }

        [Fact]
        public void OkIsRefusedForDuplicateParameters()
        {
            // Two fields mapped to @p_Name are refused before anything is sent, so Params never
            // meets the duplicate key.
            form.Email.SpParameter = "@p_Name";
            User.Type(form.Name, "Ada");
            User.Answering(() => User.Click(form.Button(ButtonTypes.Ok)), "&OK");

            Assert.Empty(sent);
            Assert.True(form.CancelProcess);
        }

        [Fact]
        public void SaveBeforeClickCanCancelTheSave()
        {
            // Setting CancelProcess from SaveBeforeClick stops the save before it sends, and the
            // fields keep their text.
            form.SaveBeforeClick += delegate { form.CancelProcess = true; };
            User.Type(form.Name, "Ada");
            User.Click(form.Button(ButtonTypes.Save));

            Assert.Empty(sent);
            Assert.Equal("Ada", form.Name.Text);
        }

        [Fact]
        public void DeleteIsRefusedWhenNoRecordWasFound()
        {
            bool deleted = false;
            form.DeleteAfterClick += delegate { deleted = true; };
            // With FindID still empty, Delete shows a single dialog captioned Alert, and
            // DeleteAfterClick never fires.
            var dialogs = User.Answering(() => User.Click(form.Button(ButtonTypes.Delete)), "&OK");

            Assert.Equal(new[] { "Alert" }, dialogs);
            Assert.False(deleted);
        }
    }
}
