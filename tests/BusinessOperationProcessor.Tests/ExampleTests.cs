/*
 * Runs the Example program with the console redirected into a string, then checks that its output
 * holds an event in JSON, a text outline line and an XML element from the printed trees.
 */
using System;
using System.IO;
using Xunit;

namespace BusinessOperationProcessor.Tests
{
    public class ExampleTests
    {
        [Fact]
        public void ExamplePrintsTheEventAndBothTrees()
        {
            var output = new StringWriter();
            var console = Console.Out;
            Console.SetOut(output);
            try
            {
                Example.Program.Main();
            }
            finally
            {
                // Restored in finally, so a failing Main doesn't leave later console output going
                // into this writer.
                Console.SetOut(console);
            }

            var text = output.ToString();
            Assert.Contains("\"Action\":\"Create\"", text);
            Assert.Contains("+---> VALNEVIK.ARLive.BusinessOperations.SequenceNumberUpdateBusinessOperation", text);
            Assert.Contains("+---> UpdateInventoryPoolDatabaseOperation { Id = 9", text);
            Assert.Contains("<UpdateInventoryPoolDatabaseOperation name=", text);
        }
    }
}
