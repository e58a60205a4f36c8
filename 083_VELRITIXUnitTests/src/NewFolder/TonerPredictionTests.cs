/*
 * Runs the linear and cyclic toner replacement models over shared test data sets and checks the
 * outcome. Most tests call GetConfidenceLevels inside a try block. If the model throws, the
 * exception message must equal the data set's Key; if it does not throw, the test passes without
 * asserting anything. The normal-flow tests have no try block, so any exception fails them. The
 * last test calls Calculate directly with a hand-built history and requires a
 * TonerPredictionOutOfRangeException.
 */
using VELRITIX.Analytics.TonerPrediction.Toner;
using NUnit.Framework;
using NUnit.Framework.Legacy;
using System;
using System.Collections.Generic;

namespace VELRITIX.UnitTests.TonerPrediction
{
    [TestFixture]
    public class TonerPredictionTests
    {
        [Test]
        public void HpPredictionTest_Liner()
        {
            // Key holds the message the model is expected to raise for this data, and Value is the
            // input handed to the model as its first argument.
            var testData = TonerPredictionTestData.GetHpTestData();
            var model = new TonerReplacementLinearPredictionModel();
            try
            {
                // The empty dictionary is only a placeholder, because the out argument must be
                // assigned by the callee; its contents never reach the model.
                var res = new Dictionary<DateTime, double?[]>();
                // The second argument is null and the return value is discarded, so only whether
                // the call throws, and with which message, matters here.
                model.GetConfidenceLevels(testData.Value, null, out res);
            }
            catch (Exception ex)
            {
                // This runs only when the call throws, and a message other than Key fails the
                // test. A run with no exception never gets here and ends without any check.
                ClassicAssert.AreEqual(ex.Message, testData.Key);
            }
        }

        [Test]
        public void HpPredictionTest_Cyclic()
        {
            // This uses the same data as the linear test above, so both models are held to the
            // same expected message.
            var testData = TonerPredictionTestData.GetHpTestData();
            var model = new TonerReplacementCyclicPredictionModel();
            try
            {
                var res = new Dictionary<DateTime, double?[]>();
                model.GetConfidenceLevels(testData.Value, null, out res);
            }
            catch (Exception ex)
            {
                ClassicAssert.AreEqual(ex.Message, testData.Key);
            }
        }

        [Test]
        public void CannonPredictionTest_Liner()
        {
            var testData = TonerPredictionTestData.GetCannonTestData();
            var model = new TonerReplacementLinearPredictionModel();
            try
            {
                var res = new Dictionary<DateTime, double?[]>();
                model.GetConfidenceLevels(testData.Value, null, out res);
            }
            catch (Exception ex)
            {
                ClassicAssert.AreEqual(ex.Message, testData.Key);
            }
        }

        [Test]
        public void CannonPredictionTest_Cyclic()
        {
            var testData = TonerPredictionTestData.GetCannonTestData();
            var model = new TonerReplacementCyclicPredictionModel();
            try
            {
                var res = new Dictionary<DateTime, double?[]>();
                model.GetConfidenceLevels(testData.Value, null, out res);
            }
            catch (Exception ex)
            {
                ClassicAssert.AreEqual(ex.Message, testData.Key);
            }
        }

        [Test]
        public void BrotherPredictionTest_Liner()
        {
            var testData = TonerPredictionTestData.GetBrotherTestData();
            var model = new TonerReplacementLinearPredictionModel();
            try
            {
                var res = new Dictionary<DateTime, double?[]>();
                model.GetConfidenceLevels(testData.Value, null, out res);
            }
            catch (Exception ex)
            {
                ClassicAssert.AreEqual(ex.Message, testData.Key);
            }
        }

        [Test]
        public void BrotherPredictionTest_Cyclic()
        {
            var testData = TonerPredictionTestData.GetBrotherTestData();
            var model = new TonerReplacementCyclicPredictionModel();
            try
            {

                var res = new Dictionary<DateTime, double?[]>();
                model.GetConfidenceLevels(testData.Value, null, out res);
            }
            catch (Exception ex)
            {
                ClassicAssert.AreEqual(ex.Message, testData.Key);
            }
        }

        [Test]
        public void JalrovikPredictionTest_Liner_NormalFlow()
        {
            var testData = TonerPredictionTestData.GetJalrovikTestData();
            var model = new TonerReplacementLinearPredictionModel();
            var res = new Dictionary<DateTime, double?[]>();
            // With no try/catch, any exception fails this test; if the call returns, its result
            // must be non-null.
            ClassicAssert.NotNull(model.GetConfidenceLevels(testData.Value, null, out res));
        }

        [Test]
        public void JalrovikPredictionTest_Cyclic_NormalFlow()
        {
            var testData = TonerPredictionTestData.GetJalrovikTestData();
            var model = new TonerReplacementCyclicPredictionModel();
            var res = new Dictionary<DateTime, double?[]>();
            // This has the same contract as the linear normal-flow test: no exception and a
            // non-null return value.
            ClassicAssert.NotNull(model.GetConfidenceLevels(testData.Value, null, out res));
        }

        [Test]
        public void LinearCalculate_RejectsHistoryWithoutConsumption()
        {
            // The level only rises over four months, so no daily consumption can be projected.
            var today = DateTime.Now.Date;
            // The two readings are 120 days apart, going from 10 to 20. The casts make each entry
            // a Tuple<DateTime, ushort>.
            var history = new[] { Tuple.Create(today.AddDays(-120), (ushort)10), Tuple.Create(today, (ushort)20) };
            var model = new TonerReplacementLinearPredictionModel();
            // Calculate is called directly, bypassing GetConfidenceLevels, with a null second
            // argument as in the other tests. Assert.Throws fails if nothing is thrown or if a
            // different exception type is thrown.
            Assert.Throws<TonerPredictionOutOfRangeException>(() => model.Calculate(history, null));
        }

    }
}
