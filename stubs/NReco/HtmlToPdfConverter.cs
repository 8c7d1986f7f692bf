namespace NReco.PdfGenerator { }
