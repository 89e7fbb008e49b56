using System;
using System.Collections.Generic;

// The game's models (the player's and the user's proxies...) by type, made on first request.
public class ModelMgr
{
    private readonly Dictionary<Type, object> models = new Dictionary<Type, object>();

    public T GetModel<T>() where T : class, new()
    {
        object model;
        if (!models.TryGetValue(typeof(T), out model))
        {
            model = new T();
            models[typeof(T)] = model;
        }
        return (T)model;
    }
}
