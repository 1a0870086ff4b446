/*
 * Checks GetCaptureCapabilitiesResponse over handles from C.CreateResponse. A zero pointer gives
 * null, the handle's status decides RequestSucceeded, and after Dispose, C.ReleaseCount for the
 * handle must be 1.
 */
using System;
using GooglePlayGames.Native.PInvoke;
using Xunit;
using C = GooglePlayGames.Native.Cwrapper.VideoManager;
using Status = GooglePlayGames.Native.Cwrapper.CommonErrorStatus.ResponseStatus;

// GetCaptureCapabilitiesResponse as the plugin's callers use it.
public class GetCaptureCapabilitiesResponseTests
{
    [Fact]
    public void A_valid_response_succeeds_gives_its_data_and_is_released_once()
    {
        Assert.Null(GetCaptureCapabilitiesResponse.FromPointer(IntPtr.Zero));

        var handle = C.CreateResponse(Status.VALID, new IntPtr(0x77));
        var response = GetCaptureCapabilitiesResponse.FromPointer(handle);

        Assert.True(response.RequestSucceeded());
        Assert.Equal(Status.VALID, response.GetStatus());
        Assert.NotNull(response.GetData());

        response.Dispose();
        Assert.Equal(1, C.ReleaseCount(handle));
    }

    [Fact]
    public void An_error_status_does_not_succeed()
    {
        // using var disposes the response when the method ends.
        using var response = GetCaptureCapabilitiesResponse.FromPointer(C.CreateResponse(Status.ERROR_NOT_AUTHORIZED, IntPtr.Zero));
        Assert.False(response.RequestSucceeded());
    }
}
