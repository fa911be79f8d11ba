using System.Collections.Generic;
using System.Threading;
using DomainModel;
using ExchangeData.Enums;
using ExchangeData.Objects;
using Xunit;

namespace Tests.Online
{
    /// <summary>
    /// J9 and J10 at model level against the device stand-in: a change within the rules is taken,
    /// sent and echoed by the device into the model; one outside the rules is refused.
    /// </summary>
    public class ParameterChangeTests
    {
        [Fact]
        public void ChangeWithinTheRulesIsSentAndEchoedOneOutsideIsRefused()
        {
            using (var standIn = new RunningStandIn())
            {
                var identity = RunningStandIn.SearchOnNetwork();
                var model = RunningStandIn.Load(identity);
                Assert.NotNull(model);
                var written = new ManualResetEvent(false);
                Dictionary<DataName, Data> echoed = null;
                model.ParameterWrittenToDevice += (sender, e) =>
                {
                    echoed = e.NewParameterValues;
                    written.Set();
                };

                model.SetParameter(DataName.Set1InspirationPressure, new IntData(1200, null), 1);
                Assert.Equal(1200, RunningStandIn.UserValue(model, DataName.Set1InspirationPressure));
                // above the maximum of 2500: refused, the pending change stays
                model.SetParameter(DataName.Set1InspirationPressure, new IntData(3000, null), 1);
                Assert.Equal(1200, RunningStandIn.UserValue(model, DataName.Set1InspirationPressure));

                Assert.True(model.SendParameters());
                Assert.True(written.WaitOne(10000));

                Assert.Equal(1200, ((IntData)echoed[DataName.Set1InspirationPressure]).Value);
                var taken = (ExtendedIntDataParameter)model.GetParameterData(DataName.Set1InspirationPressure);
                Assert.Equal(1200, taken.Value);
                Assert.Null(taken.UserValue);
                Assert.False(model.SendParameters());

                // The device holds the value: loading it again reads it back.
                var reloaded = RunningStandIn.Load(identity);
                Assert.Equal(1200, ((IntData)reloaded.GetParameterData(DataName.Set1InspirationPressure)).Value);
            }
        }
    }
}
