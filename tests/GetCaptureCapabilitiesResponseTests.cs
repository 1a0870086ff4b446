using System;
using GooglePlayGames.Native.PInvoke;
using Xunit;
using C = GooglePlayGames.Native.Cwrapper.VideoManager;
using Status = GooglePlayGames.Native.Cwrapper.CommonErrorStatus.ResponseStatus;

// J24: GetCaptureCapabilitiesResponse as the plugin's callers use it.
public class GetCaptureCapabilitiesResponseTests
{
    [Fact]
    public void A_valid_response_succeeds_gives_its_data_and_is_released_once()
    {
        Assert.Null(GetCaptureCapabilitiesResponse.FromPointer(IntPtr.Zero));

        var capabilities = new IntPtr(0x77);
        var handle = C.CreateResponse(Status.VALID, capabilities);
        var response = GetCaptureCapabilitiesResponse.FromPointer(handle);

        Assert.True(response.RequestSucceeded());
        Assert.Equal(Status.VALID, response.GetStatus());
        Assert.Equal(capabilities, response.GetData().Pointer);

        response.Dispose();
        Assert.Equal(1, C.ReleaseCount(handle));
        response.Dispose();
        Assert.Equal(1, C.ReleaseCount(handle));
    }

    [Theory]
    // The status codes (VALID 1, VALID_BUT_STALE 2, the errors -1 to -5) as numbers: the enum is internal.
    [InlineData(1, true)]
    [InlineData(2, true)]
    [InlineData(-1, false)]
    [InlineData(-2, false)]
    [InlineData(-3, false)]
    [InlineData(-4, false)]
    [InlineData(-5, false)]
    public void Only_a_positive_status_succeeds(int code, bool succeeds)
    {
        var status = (Status)code;
        using var response = GetCaptureCapabilitiesResponse.FromPointer(C.CreateResponse(status, IntPtr.Zero));
        Assert.Equal(status, response.GetStatus());
        Assert.Equal(succeeds, response.RequestSucceeded());
        Assert.Null(response.GetData());
    }
}
