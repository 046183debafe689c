/*
 * Starts the kernel through SelraliaSession, makes bodies with TestBodies, and calls kernel
 * functions through pointers, checking each returned error code. The tests cover stopping and
 * restarting a session with the model kept, writing a part to a file and reading it back,
 * receiving a missing file, and rolling the model back to a partition mark while the delta
 * frustrum's usage counter is watched. Sessions are made without being disposed, so the first test
 * forces pending finalizers to run before it counts on the session state.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession;
using PelvaNex.Selralia.Framework.CommonLibraries.SelraliaSession.DefaultFrustrum;
using PelvaNex.Selralia.Framework.CommonLibraries.Utility.Selralia;
using PelvaNex.Selralia.PK_.Unsafe;
using Xunit;
using Assert = Xunit.Assert;

namespace Workshop.Tests
{
    /// <summary>The kernel session through SelraliaSession and its default frustrum (files, deltas).</summary>
    public unsafe class KernelSessionTests
    {
        static bool Exists(ENTITY_t entity)
        {
            // The kernel answers through the pointer, and the result is returned as a bool.
            LOGICAL_t exists;
            Assert.Equal(ERROR.code_t.no_errors, ENTITY.@is(entity, &exists));
            return exists;
        }

        static string TempName(string extension)
        {
            // The "N" format gives 32 hex digits without dashes, so each call names a new file in
            // the temp directory.
            return Path.Combine(Path.GetTempPath(), "kernel-" + Guid.NewGuid().ToString("N") + extension);
        }

        [Fact]
        public void SessionStopsThroughTheFrustrumAndStartsAgainWithTheModelKept()
        {
            // Sessions of earlier tests count themselves off in their finalizers: let them do it now.
            GC.Collect();
            // Collect only queues the finalizers; waiting runs them, so their counting-off happens
            // before the new session below starts.
            GC.WaitForPendingFinalizers();
            SelraliaSession session = new SelraliaSession();
            Assert.True(SelraliaSession.IsSessionStarted);
            BODY_t block = TestBodies.Block(1, 2, 3);

            // A file left open in the project's frustrum: FSTOP closes it.
            string name = TempName(".xmt_txt");
            int strid;
            // Pins a null-terminated copy of the name; the loop copies each char into the UCHAR_t
            // array, whose last element stays zero and ends the string.
            fixed (char* chars = name + "\0")
            fixed (byte* header = new byte[] { 0 })
            {
                UCHAR_t[] unicode = new UCHAR_t[name.Length + 1];
                for (int c = 0; c < name.Length; c++) unicode[c].Value = chars[c];
                fixed (UCHAR_t* unicodeName = unicode)
                    Assert.Equal(0, Frustrum.OpenWriteUnicodeFile(4, 2, unicodeName, header, &strid));
            }
            session.Stop();
            Assert.False(SelraliaSession.IsSessionStarted);
            // Opening with FileShare.None throws while any other handle is still open, so this
            // proves Stop closed the file.
            using (new FileStream(name, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            File.Delete(name);
            session.Stop(); // already stopped is fine

            // The block made before the stop is still there in the restarted session, so stopping
            // keeps the model.
            new SelraliaSession();
            Assert.True(SelraliaSession.IsSessionStarted);
            Assert.True(Exists(block));
            GC.KeepAlive(session);
        }

        [Fact]
        public void PartTransmittedAndReceivedThroughTheFrustrumKeepsTopologyIdentifiersAndAttributes()
        {
            new SelraliaSession();
            BODY_t block = TestBodies.Block(10, 20, 30);
            int n;
            FACE_t* faces;
            Assert.Equal(ERROR.code_t.no_errors, BODY.ask_faces(block, &n, &faces));
            // Only the face's handle is kept, so the kernel's array can be freed straight away.
            FACE_t face = faces[2];
            MEMORY.free(faces);
            bool attached = false;
            EntityUtilities.AttachColourAttribToEntity(face, CLASS_t.face, Color.FromArgb(255, 0, 0), ref attached);
            Assert.True(attached);
            int identifier;
            // The identifier is what links this face to its copy in the received part.
            Assert.Equal(ERROR.code_t.no_errors, ENTITY.ask_identifier(face, &identifier));

            string name = TempName(".x_t");
            byte[] key = StringUtilities.StringToByteArray(name); // as the GUI passes it
            PART_t part = block;
            PART.transmit_o_t transmitOptions = new PART.transmit_o_t(true);
            transmitOptions.transmit_format = transmit_format_t.PK_transmit_format_text;
            fixed (byte* k = key) Assert.Equal(ERROR.code_t.no_errors, PART.transmit(1, &part, k, &transmitOptions));
            // Only the file's opening characters are checked, to show it was written as text.
            Assert.StartsWith("**ABCDEFGHIJ", File.ReadAllText(name));

            PART.receive_o_t receiveOptions = new PART.receive_o_t(true);
            receiveOptions.transmit_format = transmit_format_t.PK_transmit_format_text;
            PART_t* parts;
            fixed (byte* k = key) Assert.Equal(ERROR.code_t.no_errors, PART.receive(k, &receiveOptions, &n, &parts));
            File.Delete(name);
            Assert.Equal(1, n);
            BODY_t received = parts[0];
            // The received body is a new entity, distinct from the block, which still exists.
            Assert.NotEqual((int)block, (int)received);
            // A null array pointer asks only for the count: 6 faces, 12 edges and 8 vertices, as
            // for any block.
            Assert.Equal(ERROR.code_t.no_errors, BODY.ask_faces(received, &n, null));
            Assert.Equal(6, n);
            Assert.Equal(ERROR.code_t.no_errors, BODY.ask_edges(received, &n, null));
            Assert.Equal(12, n);
            Assert.Equal(ERROR.code_t.no_errors, BODY.ask_vertices(received, &n, null));
            Assert.Equal(8, n);

            ENTITY_t receivedFace = EntityUtilities.FindEntityByIdent(received, identifier);
            Assert.Equal(CLASS_t.face, EntityUtilities.GetEntityClass(receivedFace));
            Color colour = Color.Empty;
            EntityUtilities.FindColourFromAttrib(receivedFace, AttdefUtilities.GetColourAttributeDefinition(), ref colour);
            // Colours are compared as ARGB values because Color equality also compares whether a
            // colour is named.
            Assert.Equal(Color.FromArgb(255, 0, 0).ToArgb(), colour.ToArgb());
        }

        [Fact]
        public void ReceivingAMissingFileAnswersAnErrorAndAddsNoPart()
        {
            new SelraliaSession();
            // A fresh random name that is never written, so the file is missing.
            byte[] key = StringUtilities.StringToByteArray(TempName(".x_t"));
            PART.receive_o_t options = new PART.receive_o_t(true);
            int n;
            PART_t* parts;
            fixed (byte* k = key) Assert.NotEqual(ERROR.code_t.no_errors, PART.receive(k, &options, &n, &parts));
            // On failure the count comes back as zero, so no part was added.
            Assert.Equal(0, n);
        }

        [Fact]
        public void PMarkAndGotoRestoreTheModelThroughTheDeltaFrustrum()
        {
            new SelraliaSession();
            BODY_t kept = TestBodies.Block(1, 1, 1);
            PARTITION_t partition;
            Assert.Equal(ERROR.code_t.no_errors, SESSION.ask_curr_partition(&partition));
            // Usage before the mark; making the mark must raise it.
            int usage = DeltaFrustrum.CurrentDeltaUsage;
            PMARK_t mark;
            Assert.Equal(ERROR.code_t.no_errors, PARTITION.make_pmark(partition, &mark));
            Assert.True(DeltaFrustrum.CurrentDeltaUsage > usage);

            // Made after the mark, so going back to the mark must remove it.
            BODY_t later = TestBodies.Block(2, 2, 2);
            ENTITY_t deleted = kept;
            // Deletes through a copy of the handle; kept still holds the same value for the checks
            // below.
            Assert.Equal(ERROR.code_t.no_errors, ENTITY.delete(1, &deleted));
            Assert.False(Exists(kept));

            PMARK.goto_o_v options = new PMARK.goto_o_v(true);
            int n1, n2, n3;
            ENTITY_t* e1;
            ENTITY_t* e2;
            int* e3;
            Assert.Equal(ERROR.code_t.no_errors, PMARK.goto_2(mark, &options, &n1, &e1, &n2, &e2, &n3, &e3));
            Assert.True(Exists(kept));
            Assert.False(Exists(later));

            Assert.Equal(ERROR.code_t.no_errors, PMARK.delete(1, &mark));
            // Deleting the only mark brings usage back to its starting value, and the deleted mark
            // can no longer be gone to.
            Assert.Equal(usage, DeltaFrustrum.CurrentDeltaUsage);
            Assert.NotEqual(ERROR.code_t.no_errors, PMARK.goto_2(mark, &options, &n1, &e1, &n2, &e2, &n3, &e3));
        }
    }
}
