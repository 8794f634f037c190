/*
 * Callback type that receives a request's reply as parsed JSON.
 */
using LitJson;

public delegate void UniAsyncCallback(JsonData response);
