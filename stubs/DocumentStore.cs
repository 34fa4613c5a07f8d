// Stand-in for the SmartBills document store (remote server that cannot be had here).
using System;
using System.Collections.Generic;
using System.Linq;

namespace VALNEVIK.ARLive.BusinessLayer.Implementation.Services
{
    // Documents per company file, kept for the process: the operations create a new store object for each call.
    public class TrinityDocumentStore
    {
        private class Document
        {
            public DateTime Added;
            public Guid? BusinessEventLifecycleUid;
        }

        private static readonly Dictionary<Guid, Dictionary<Guid, Document>> Companies = new Dictionary<Guid, Dictionary<Guid, Document>>();

        // The upload a host makes (nothing in the library adds documents): the store stamps the document and hands out its id.
        public Guid AddDocument(Guid cdfId)
        {
            lock (Companies)
            {
                var id = Guid.NewGuid();
                DocumentsOf(cdfId)[id] = new Document { Added = DateTime.UtcNow };
                return id;
            }
        }

        public Tuple<DateTime, List<string>> GetLatestDocuments(Guid cdfId, DateTime lastRequest)
        {
            lock (Companies)
            {
                var added = DocumentsOf(cdfId).Where(d => d.Value.Added > lastRequest).ToList();
                var newest = added.Count == 0 ? DateTime.MinValue : added.Max(d => d.Value.Added);
                return Tuple.Create(newest, added.Select(d => d.Key.ToString()).ToList());
            }
        }

        public bool DeleteDocument(Guid cdfId, Guid documentId)
        {
            lock (Companies)
            {
                return DocumentsOf(cdfId).Remove(documentId);
            }
        }

        public bool UpdateLink(Guid cdfId, Guid documentId, Guid businessEventLifecycleUid)
        {
            lock (Companies)
            {
                if (!DocumentsOf(cdfId).TryGetValue(documentId, out var document))
                    return false;
                document.BusinessEventLifecycleUid = businessEventLifecycleUid;
                return true;
            }
        }

        public Guid? GetLink(Guid cdfId, Guid documentId)
        {
            lock (Companies)
            {
                return DocumentsOf(cdfId).TryGetValue(documentId, out var document) ? document.BusinessEventLifecycleUid : null;
            }
        }

        private static Dictionary<Guid, Document> DocumentsOf(Guid cdfId)
        {
            if (!Companies.TryGetValue(cdfId, out var documents))
                Companies[cdfId] = documents = new Dictionary<Guid, Document>();
            return documents;
        }
    }
}
