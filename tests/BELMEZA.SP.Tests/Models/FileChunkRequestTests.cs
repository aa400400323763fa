/*
 * Validates chunked upload requests with the DataAnnotations Validator and collects the error
 * messages. Request builds a valid single chunk of ten zero bytes, compressed, whose byte count
 * matches FileSize. Each test then breaks one rule and looks for that rule's message.
 */
using System.ComponentModel.DataAnnotations;
using BELMEZA.SP.Shared.Models.Api.Controllers.WaterSupplyLicenseApplicationFile.Request;
using BELMEZA.SP.Shared.Utility;
using Xunit;

namespace BELMEZA.SP.Tests.Models
{
    public class FileChunkRequestTests
    {
        private static List<string> Errors(object model)
        {
            var results = new List<ValidationResult>();
            // validateAllProperties makes every property attribute run, not only Required. The
            // nested FileChunk is not validated recursively, so the tests validate it on its own.
            Validator.TryValidateObject(model, new ValidationContext(model), results, validateAllProperties: true);
            return results.Select(r => r.ErrorMessage).ToList();
        }

        private static WaterSupplyLicenseApplicationFileChunkRequest Request(string fileName, bool isLastChunk = true) => new()
        {
            FileName = fileName,
            FileSize = 10,
            FileChunk = new FileChunk { IsFirstChunk = true, IsLastChunk = isLastChunk, Buffer = CompressionUtil.Compress(new byte[10]), BufferByteCount = 10, Offset = 0 }
        };

        [Fact]
        public void A_good_chunk_passes()
        {
            // The uppercase ".PDF" extension and the space in the name are both accepted. The
            // chunk is checked separately because validating the request does not reach it.
            Assert.Empty(Errors(Request("site plan.PDF")));
            Assert.Empty(Errors(Request("site plan.PDF").FileChunk));
        }

        [Fact]
        public void Only_pdf_and_xlsx_files_are_allowed()
        {
            Assert.Contains("The file type is not allowed.  Allowable file types are: .pdf, .xlsx.", Errors(Request("plan.docx")));
            // A name with no extension fails the same file-type rule.
            Assert.Contains("The file type is not allowed.  Allowable file types are: .pdf, .xlsx.", Errors(Request("plan")));
        }

        [Fact]
        public void The_chunk_cannot_say_more_than_the_file_holds()
        {
            var request = Request("plan.pdf");
            // The count is 11 against a FileSize of 10, and the offset plus the count is 22, so
            // both size rules fail.
            request.FileChunk.BufferByteCount = 11;
            request.FileChunk.Offset = 11;

            var errors = Errors(request);
            Assert.Contains("BufferByteCount cannot be greater than FileSize.", errors);
            Assert.Contains("Offset plus BufferByteCount cannot be greater than FileSize.", errors);
        }

        [Fact]
        public void Bad_names_are_reported_on_the_last_chunk_only()
        {
            // Name checks apply only on the last chunk, so the same bad name passes while
            // isLastChunk is false.
            Assert.Empty(Errors(Request("a|b.pdf", isLastChunk: false)));
            Assert.Contains("FileName is invalid.  Please rename your file to exclude these characters: |", Errors(Request("a|b.pdf")));
            // "con.pdf" is still flagged as a reserved word despite the lowercase and the
            // extension.
            Assert.Contains("FileName is invalid.  Please rename your file to exclude these reserved words: CON", Errors(Request("con.pdf")));
        }

        [Fact]
        public void A_buffer_is_checked_after_decompression()
        {
            var chunk = Request("plan.pdf").FileChunk;
            // The zeros compress far below the limit, but the error still appears, which shows the
            // size check uses the decompressed length.
            chunk.Buffer = CompressionUtil.Compress(new byte[FileSharedUtil.MAX_BUFFER_SIZE + 1]);
            Assert.Contains($"Buffer is more than {FileSharedUtil.MAX_BUFFER_SIZE} bytes in length.  It cannot be larger than {FileSharedUtil.MAX_BUFFER_SIZE} bytes.", Errors(chunk));

            chunk.Buffer = Array.Empty<byte>();
            Assert.Contains("Buffer must contain at least 1 bytes.", Errors(chunk));
        }
    }
}
